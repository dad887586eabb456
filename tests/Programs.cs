using System;
using System.Diagnostics;
using System.Text;

// Starts a built program as its own process, the way a user does: dotnet <name>.dll.
static class Programs
{
    public static Process Start(string name)
    {
        var info = new ProcessStartInfo("dotnet", name + ".dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        return Process.Start(info)!;
    }

    // Reads lines until one contains text or the output ends; returns what was read.
    public static string ReadUntil(Process process, string text)
    {
        var read = new StringBuilder();
        string? line;
        while ((line = process.StandardOutput.ReadLine()) != null)
        {
            read.AppendLine(line);
            if (line.Contains(text)) break;
        }
        return read.ToString();
    }

    // Presses Enter once text appears, then reads the rest until the program ends.
    public static string EnterAfter(Process process, string text)
    {
        var output = ReadUntil(process, text);
        process.StandardInput.WriteLine();
        output += process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }
}
