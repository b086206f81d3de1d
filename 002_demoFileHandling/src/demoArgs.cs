///////////////////////////////////////////////////////////////
// demoArgs.cs - Demonstrate Command Line Argument Handling  //
// Ver 1.0                                                   //
// Language:     C#, 2017, .Net Framework 4.6                //
// Platform:     SurfacePro 4, Windows 10                    //
// Application:  Utility for file handling                   //
///////////////////////////////////////////////////////////////
/*
 * Demonstrates Command Line Argument Handling
 * ver 1.0 : 29 Jan 2018
 */

using System;
using System.IO;

namespace demoFileHandling
{
  class demoArgs
  {
    /// <summary>
    /// Splits at the last backslash, falling back to the last forward slash only when no backslash
    /// exists. For "src\\*.cs", i becomes 3, then 4, giving path "src\\" and pattern "*.cs".
    /// </summary>
    void splitArg(string arg, out string path, out string filePattern)
    {
      int i = arg.LastIndexOf('\\');
      if (i == -1) i = arg.LastIndexOf('/');
      if (i > -1)
      {
        // Moving past the separator keeps it at the end of path and out of the pattern.
        ++i;
        path = arg.Remove(i, arg.Length - i);
        filePattern = arg.Remove(0, i);
      }
      else
      {
        // With no separator, the whole argument is a pattern searched in the current directory.
        path = ".";
        filePattern = arg;
      }
    }

    [STAThread]
    static void Main(string[] args)
    {
      Console.Write("\n  Demonstrating Command Line Argument Handling ");
      Console.Write("\n ==============================================\n");

      // Holds the path of the latest .cs match over all arguments, so later arguments overwrite
      // earlier ones.
      string lastCS = "";
      foreach(string arg in args)
      {
        Console.Write("\n  Command Line Argument = \"" + arg + "\"");
        // Catching per argument lets a bad path or pattern report its error while the remaining
        // arguments are still processed.
        try
        {
          // splitArg is an instance method, so an instance is needed to call it.
          demoArgs demo = new demoArgs();
          string path;
          string pattern;
          demo.splitArg(arg, out path, out pattern);
          Console.Write("\n  path = {0}\n  file pattern = {1}\n", path, pattern);
          Console.Write("\n  Files found on path, matching pattern");
          string[] files = Directory.GetFiles(path, pattern);
          foreach (string file in files)
          {
            Console.Write("\n    " + Path.GetFileName(file));
            // The comparison is case-sensitive, so a file ending in ".CS" is not recorded.
            if (Path.GetExtension(file) == ".cs") lastCS = file;
          }
        }
        catch(Exception ex)
        {
          Console.Write("\n  error in command line argument: {0}", arg);
          Console.Write("\n  {0}\n\n", ex.Message);
        }
        Console.Write("\n\n");
      }

      Console.Write("\n  Top few lines of last C# file");
      try
      {
        using StreamReader sr = File.OpenText(lastCS);
        // At most five lines are shown.
        for (int i = 0; i < 5; ++i)
        {
          string line = sr.ReadLine();
          // The end of the file (a null line) stops the loop; an empty line is printed.
          if (line == null)
            break;
          Console.Write("\n {0}", line);
        }
      }
      catch(Exception ex)
      {
        Console.Write("\n {0}\n\n", ex.Message);
      }
      Console.Write("\n\n");

    }
  }
}
