using System;
using System.Text;

/// <summary>
/// The console player: boots the game into the lobby, prints the screen, then reads commands
/// (look, click PATH, hold PATH SECONDS, wait SECONDS, quit) from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Host.Boot();
        Console.Write(Host.Look());
        string line;
        while ((line = Console.ReadLine()) != null && Host.Execute(line))
        {
        }
    }
}
