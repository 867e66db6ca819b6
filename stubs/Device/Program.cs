// The device: starts the app as Android would and takes typed commands, one a line, printing the
// screen after each (see Phone).
using System;
using Device;

var phone = new Phone();
Console.Write(phone.Start());
string line;
while (!phone.Closed && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    if (line.Trim().Length > 0)
        Console.Write(phone.Run(line));
}
