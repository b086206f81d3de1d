/*
 * Runs the two compiled demo programs as separate dotnet processes in throwaway folders and checks
 * what they print. The run helper writes each test's files, starts the program with its arguments
 * as folder and wildcard patterns, captures standard output, deletes the folder and requires exit
 * code 0. The tests then match substrings or patterns: a path and file-pattern header for each
 * argument, the names found, an error line for a missing folder, and for the second program the
 * top lines of the last .cs file.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace demoFileHandling
{
  public class demoArgsTests
  {
    // Makes a temporary folder holding each file "name=line1\nline2...", starts the program in it
    // as its users do, and returns what it printed; the exit code must be 0.
    static string run(string program, string[] files, params string[] args)
    {
      // A new GUID-named folder per call keeps tests from sharing files.
      string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      foreach (string file in files)
      {
        // Splitting at the first '=' only lets file contents contain '='.
        string[] parts = file.Split('=', 2);
        // For "c.txt" this creates the temp folder itself; for "sub/a.cs" it creates "sub".
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, parts[0])));
        File.WriteAllText(Path.Combine(dir, parts[0]), parts[1]);
      }
      var start = new ProcessStartInfo("dotnet") { WorkingDirectory = dir, RedirectStandardOutput = true };
      start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, program + ".dll"));
      foreach (string arg in args) start.ArgumentList.Add(arg);
      using Process p = Process.Start(start);
      // Reading all output before WaitForExit keeps a full pipe from blocking the child.
      string output = p.StandardOutput.ReadToEnd();
      p.WaitForExit();
      // Cleanup happens before the exit-code check, so a failing run still removes its folder.
      Directory.Delete(dir, true);
      Assert.Equal(0, p.ExitCode);
      return output;
    }

    static readonly string[] folder = { "sub/a.cs=a1\na2\n", "sub/b.txt=b", "c.txt=c" };

    [Fact]
    public void listsFilesMatchingEachArgument()
    {
      string output = run("001_demoFileHandling", folder, "sub/*.cs", "*.txt");
      Assert.Contains("path = sub/\n  file pattern = *.cs\n", output);
      Assert.Contains("\n    a.cs", output);
      Assert.DoesNotContain("b.txt", output);
      Assert.Contains("path = .\n  file pattern = *.txt\n", output);
      Assert.Contains("\n    c.txt", output);
    }

    [Fact]
    public void badArgumentIsReportedAndNextArgumentStillListed()
    {
      string output = run("001_demoFileHandling", folder, "sub/*.cs", "missing/*.cs", "*.txt");
      Assert.Contains("error in command line argument: missing/*.cs", output);
      Assert.Contains("\n    c.txt", output);
    }

    [Fact]
    public void showsTopFiveLinesOfLastCsFileFound()
    {
      string[] files = { "sub/a.cs=a1", "b.cs=1\n\n3\n4\n5\n6\n", "c.txt=c" };
      string output = run("002_demoFileHandling", files, "sub/*.cs", "*.*");
      Assert.StartsWith("\n  Demonstrating Command Line Argument Handling ", output);
      Assert.Contains("\n    a.cs", output);
      Assert.Contains("\n    c.txt", output);
      Assert.EndsWith("Top few lines of last C# file\n 1\n \n 3\n 4\n 5\n\n", output);
    }

    [Fact]
    public void shortCsFileStopsAtItsEnd()
    {
      string output = run("002_demoFileHandling", folder, "sub/*.cs");
      Assert.EndsWith("Top few lines of last C# file\n a1\n a2\n\n", output);
    }

    [Fact]
    public void errorsPrintTheirMessages()
    {
      string output = run("002_demoFileHandling", folder, "missing/*.cs", "*.txt");
      // The exception's message must follow on the next line, indented two spaces, and contain
      // "missing".
      Assert.Matches(@"error in command line argument: missing/\*\.cs\n  \S.*missing", output);
      Assert.Contains("\n    c.txt", output);
      // No .cs file is found, so one non-blank indented line must come after the heading, followed
      // by blank lines to the end.
      Assert.Matches(@"Top few lines of last C# file\n \S.*\n\n\n\n$", output);
    }
  }
}
