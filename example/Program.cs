using System;

// Reads commands, one a line, from standard input: see README.md.
public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null) Host.Execute(line, Console.Out);
	}
}
