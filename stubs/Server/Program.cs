// The app's server, replaced: a minimal API on loopback that keeps its records in memory and prints
// a line for each one it stores. Start it with: dotnet run --project stubs/Server [--urls URL]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();
if (!args.Contains("--urls"))
    app.Urls.Add("http://localhost:5000");

var users = new List<JsonObject>();
var donations = new List<JsonObject>();
var gate = new object();
var moviesFile = Path.Combine(AppContext.BaseDirectory, "movies.json");

app.MapGet("/api/movies", () => Results.Text(File.ReadAllText(moviesFile), "application/json"));

app.MapPost("/api/users", (JsonObject user) =>
{
    lock (gate)
    {
        if (users.Any(u => (string)u["Username"] == (string)user["Username"]))
            return Results.Conflict();
        user["Id"] = users.Count + 1;
        users.Add(user);
        Console.WriteLine($"user {user["Id"]}: {user["Username"]}, {user["FirstName"]} {user["LastName"]}, {user["Country"]} {user["Province"]} {user["City"]}, picture {(user["Picture"] is null ? "none" : "yes")}");
        return Results.Created($"/api/users/{user["Id"]}", new { Id = (int)user["Id"] });
    }
});

app.MapPost("/api/login", (JsonObject login) =>
{
    lock (gate)
    {
        var user = users.FirstOrDefault(u => (string)u["Username"] == (string)login["Username"] && (string)u["Password"] == (string)login["Password"]);
        return user == null ? Results.Unauthorized() : Results.Ok(new { Id = (int)user["Id"] });
    }
});

app.MapPut("/api/users/{id:int}/password", (int id, JsonObject body) =>
{
    lock (gate)
    {
        var user = users.FirstOrDefault(u => (int)u["Id"] == id);
        if (user == null)
            return Results.NotFound();
        user["Password"] = (string)body["Password"];
        Console.WriteLine($"user {id}: password changed");
        return Results.NoContent();
    }
});

app.MapPost("/api/donations", (JsonObject donor) =>
{
    lock (gate)
    {
        donor["Id"] = donations.Count + 1;
        donations.Add(donor);
        Console.WriteLine($"donation {donor["Id"]}: user {donor["UserId"]}, {donor["FirstName"]} {donor["LastName"]}, mobile {donor["Mobile"]}");
        return Results.Created($"/api/donations/{donor["Id"]}", new { Id = (int)donor["Id"] });
    }
});

// A second of silent 8 kHz, 8-bit mono audio, as a WAV file.
app.MapGet("/stream", () =>
{
    var audio = new MemoryStream();
    var writer = new BinaryWriter(audio);
    writer.Write("RIFF"u8); writer.Write(36 + 8000); writer.Write("WAVEfmt "u8);
    writer.Write(16); writer.Write((short)1); writer.Write((short)1); writer.Write(8000); writer.Write(8000);
    writer.Write((short)1); writer.Write((short)8); writer.Write("data"u8); writer.Write(8000);
    writer.Write(Enumerable.Repeat((byte)128, 8000).ToArray());
    return Results.Bytes(audio.ToArray(), "audio/wav");
});

app.Run();
