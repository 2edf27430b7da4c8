using System;

/// <summary>
/// Plays the scene in the terminal: one frame a line of standard input, and after each frame what a
/// player would see.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        Console.Write(scene.Screen());

        bool playing = true;
        string line;
        while (playing && (line = Console.ReadLine()) != null)
        {
            playing = scene.Play(line);
            Console.Write(scene.Screen());
        }
    }
}
