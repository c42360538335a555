/*
 * Feeds each console line to one player until input ends or the game quits.
 */
using System;

public static class program
{
    public static void Main()
    {
        player game = new player(Console.Out);
        string line;
        while (!player.quit && (line = Console.ReadLine()) != null)
        {
            game.run(line);
        }
    }
}
