/*
 * Runs the built launcher as a separate dotnet process and checks its exit code and console output
 * in three cases: the test output folder, a folder without the script, and a script that exits
 * with code 3. CopyLauncher builds an isolated folder so the test controls whether the script is
 * present. RunLauncher starts the process and collects its output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class LauncherTests
{
    [Fact]
    public void RunsTheSimulation()
    {
        // The test output folder is expected to hold the script, so the whole simulation runs
        // through to its closing prompt.
        var (exitCode, output) = RunLauncher(AppContext.BaseDirectory);

        Assert.Equal(0, exitCode);
        Assert.Contains("ZUGRIFF GEWAEHRT.", output);
        Assert.Contains("Press any key to close this window.", output);
    }

    [Fact]
    public void ReportsAMissingScript()
    {
        // The fresh folder holds only the launcher, so the script lookup fails and exit code 1 is
        // expected.
        var (exitCode, output) = RunLauncher(CopyLauncher());

        Assert.Equal(1, exitCode);
        Assert.Contains("hacker_simulation.ps1 wurde nicht gefunden.", output);
    }

    [Fact]
    public void PassesOnPowerShellsExitCode()
    {
        string dir = CopyLauncher();
        // Writing "exit 3" makes PowerShell end with code 3, which the launcher must report and
        // return as its own exit code.
        File.WriteAllText(Path.Combine(dir, "hacker_simulation.ps1"), "exit 3");

        var (exitCode, output) = RunLauncher(dir);

        Assert.Equal(3, exitCode);
        Assert.Contains("PowerShell wurde mit Fehlercode 3 beendet.", output);
    }

    // A folder of its own holding the built launcher and nothing else.
    private static string CopyLauncher()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        // These two files are what dotnet needs to start Program.dll from another folder.
        foreach (string name in new[] { "Program.dll", "Program.runtimeconfig.json" })
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, name), Path.Combine(dir, name));
        }
        return dir;
    }

    // Starts the launcher as a user does; with stdin redirected its closing ReadKey falls through.
    private static (int ExitCode, string Output) RunLauncher(string dir)
    {
        var startInfo = new ProcessStartInfo("dotnet");
        startInfo.ArgumentList.Add(Path.Combine(dir, "Program.dll"));
        startInfo.RedirectStandardInput = true;
        startInfo.RedirectStandardOutput = true;

        using var process = Process.Start(startInfo)!;
        // Reading all output before WaitForExit keeps a full output pipe from blocking the child
        // process while the test waits on it.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output);
    }
}
