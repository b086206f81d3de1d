/*
 * Splits each command-line argument at its last slash into a directory and a file pattern, then
 * prints the matching file names. An exception is reported for that argument alone, and the loop
 * moves on.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace demoFileHandling {
  class demoArgs {
    void split(string arg, out string path, out string filePattern)
    {
      // A backslash wins over any forward slash, so "a/b\c" splits after the backslash.
      int pos = arg.LastIndexOf('\\');
      if (pos== -1)
        pos = arg.LastIndexOf('/');
      if (pos > -1)
      {
        // The separator stays in path: in "src\*.cs" it sits at 3, so path is "src\" and the
        // pattern is "*.cs".
        ++pos;
        path = arg.Remove(pos,arg.Length - pos);
        filePattern = arg.Remove(0,pos);
      }
      else
      {
        // With no separator, the whole argument is a pattern for the current directory.
        path = ".";
        filePattern = arg;
      }
    }
    [STAThread]
    static void Main(string[] args) {
      foreach (string arg in args)
      {
        Console.Write("\n  Command Line Argument = \"" + arg + "\"");
        try
        {
          string path = null;
          string filePattern = null;
          demoArgs da = new demoArgs();
          da.split(arg, out path, out filePattern);
          Console.Write("\n  path = {0}\n  file pattern = {1}\n",path,filePattern);

          Console.Write("\n  Files found on path, matching pattern");
          string[] files = Directory.GetFiles(path,filePattern);
          foreach (string file in files)
            Console.Write("\n    " + Path.GetFileName(file)); 
        }
        catch
        {
          Console.Write("\n  error in command line argument: {0}",arg);
        }
        Console.Write("\n\n");
      }
    }
  }
}
