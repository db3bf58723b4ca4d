/*
 * Runs the PowerShell script hacker_simulation.ps1 from the executable's own folder and returns
 * the script's exit code as its own. If the script is missing, it returns 1 early. If PowerShell
 * cannot start, it prints the message and uses 1. Every path ends by waiting for a keypress so the
 * window stays open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

internal static class Program
{
    private static int Main()
    {
        try
        {
            // Console setup is best effort. Any exception is swallowed so the launch still
            // happens.
            Console.InputEncoding = new UTF8Encoding(false);
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.Title = "STARTHACKING?";
            Console.BackgroundColor = ConsoleColor.Black;
            Console.ForegroundColor = ConsoleColor.Green;
            Console.Clear();
        }
        catch { }

        // BaseDirectory is the application folder, not the current directory, so the script is
        // found however the executable is started.
        string dir = AppContext.BaseDirectory;
        string scriptPath = Path.Combine(dir, "hacker_simulation.ps1");

        if (!File.Exists(scriptPath))
        {
            Console.WriteLine();
            Console.WriteLine("ERROR: hacker_simulation.ps1 wurde nicht gefunden.");
            Console.WriteLine("Beide Dateien muessen im selben Ordner liegen.");
            Console.WriteLine();
            Console.WriteLine("Press any key to close.");
            WaitForKey();
            return 1;
        }

        int powershellExitCode;
        try
        {
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = "powershell.exe";
            // Shell execution must be off for ArgumentList to apply. With CreateNoWindow false,
            // PowerShell shares this console.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = false;
            startInfo.WorkingDirectory = dir;
            // ArgumentList quotes each entry separately, so a scriptPath containing spaces stays
            // one argument.
            startInfo.ArgumentList.Add("-NoLogo");
            startInfo.ArgumentList.Add("-NoProfile");
            startInfo.ArgumentList.Add("-STA");
            startInfo.ArgumentList.Add("-ExecutionPolicy");
            startInfo.ArgumentList.Add("Bypass");
            startInfo.ArgumentList.Add("-File");
            startInfo.ArgumentList.Add(scriptPath);

            using var process = Process.Start(startInfo)!;
            process.WaitForExit();
            powershellExitCode = process.ExitCode;
        }
        catch (Exception ex)
        {
            Console.WriteLine();
            Console.WriteLine("PowerShell konnte nicht gestartet werden: " + ex.Message);
            powershellExitCode = 1;
        }

        // A nonzero code, including the 1 set by the catch above, is reported before the final
        // pause.
        if (powershellExitCode != 0)
        {
            Console.WriteLine();
            Console.WriteLine("PowerShell wurde mit Fehlercode " + powershellExitCode + " beendet.");
        }

        Console.WriteLine();
        Console.WriteLine("Press any key to close this window.");
        WaitForKey();
        return powershellExitCode;
    }

    private static void WaitForKey()
    {
        try
        {
            // ReadKey throws when input is redirected. Swallowing that lets Main return its exit
            // code instead of crashing.
            Console.ReadKey(true);
        }
        catch { }
    }
}
