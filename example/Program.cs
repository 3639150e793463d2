using System;

/// <summary>
/// The start: builds the farm scene, runs its first frame, then one typed command a line, printing
/// the status after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var farm = new FarmScene();
        farm.Frames(1);
        Console.WriteLine(farm.Run("help"));
        Console.WriteLine(farm.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            string said = farm.Run(line);
            if (said.Length > 0)
            {
                Console.WriteLine(said);
            }
            Console.WriteLine(farm.Status());
        }
    }
}
