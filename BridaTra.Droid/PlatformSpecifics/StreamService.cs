/*
 * Wraps an Android MediaPlayer to play a single audio source, tracking preparation and playback in
 * two flags beside the player's own state. Play either builds a player and prepares it
 * asynchronously, with playback starting from the Prepared handler, or resumes the existing one.
 * Stop tears everything down, and both thrown exceptions and player error events lead into it.
 */
using System;
using System.Threading;
using Android.Media;
using BridaTra.Services.Base;
using Acr.UserDialogs;

namespace BridaTra.Droid.PlatformSpecifics
{
    /// <summary>
    /// Plays one stream at a time; the player is created lazily on the first Play and discarded by
    /// Stop, which also runs when the player fails, so the next Play after either builds a new one.
    /// </summary>
    public class StreamService : IStreamService
    {
        MediaPlayer player;

        /// <summary>
        /// Set only by the Prepared handler and cleared by Stop, so Pause and StartPlayback do
        /// nothing until asynchronous preparation finishes.
        /// </summary>
        bool isPrepared;

        bool isPlaying;

        IDisposable loadingDialog;

        CancellationTokenSource cts;

        public void Play(string dataSource)
        {
            try
            {
                if (player == null)
                {
                    player = new MediaPlayer();
                    player.SetDataSource(dataSource);
                    player.Prepared += OnPlayerPrepared;
                    player.Error += OnPlayerError;
                    player.Completion += OnPlayerCompletion;

                    // The dialog stays open until StartPlayback or Stop disposes it through
                    // HideLoadingDialog.
                    loadingDialog = UserDialogs.Instance.Loading("Loading...");
                    // Returns before the player is ready; the Prepared event later calls
                    // StartPlayback. The source is set only here, so calling Play with another
                    // source while a player exists resumes the old one.
                    player.PrepareAsync();
                }
                else
                {
                    // While the player is still preparing, isPrepared is false and nothing starts
                    // here; the Prepared handler starts it instead.
                    StartPlayback();
                }
            }
            catch (Exception)
            {
                Stop();
            }
        }

        public void Pause()
        {
            try
            {
                if (isPrepared && isPlaying)
                {
                    if (player?.IsPlaying == true)
                    {
                        player.Pause();
                        isPlaying = false;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void Stop()
        {
            try
            {
                if(player != null)
                {
                    try
                    {
                        player.Stop();
                    }
                    catch (Exception)
                    {
                        // Stop throws in the error state; Reset below is allowed in any state.
                    }
                    // Nulling the player after Release makes the next Play build a fresh one.
                    player.Reset();
                    player.Release();
                    player = null;
                    isPrepared = false;
                    isPlaying = false;
                }
            }
            catch (Exception)
            {

            }
            // Runs even when no player exists, so a dialog left open is still closed.
            HideLoadingDialog();
        }

        public bool IsPlaying()
        {
            return player != null && player.IsPlaying;
        }

        void OnPlayerPrepared(object sender, EventArgs args)
        {
            isPrepared = true;
            StartPlayback();
        }

        void OnPlayerError(object sender, MediaPlayer.ErrorEventArgs args)
        {
            Stop();
        }

        void OnPlayerCompletion(object sender, EventArgs args)
        {
            // Only the flag changes and the player is kept, so a later Play reaches StartPlayback
            // and calls Start again.
            isPlaying = false;
        }

        void StartPlayback()
        {
            if (isPrepared && !isPlaying)
            {
                // Also checks the native state, so a player that is already playing is not started
                // twice.
                if (player?.IsPlaying == false)
                {
                    player.Start();
                    isPlaying = true;

                    HideLoadingDialog();
                }
            }
        }

        void HideLoadingDialog()
        {
            loadingDialog?.Dispose();
            loadingDialog = null;

            cts?.Dispose();
            cts = null;
        }
    }
}
