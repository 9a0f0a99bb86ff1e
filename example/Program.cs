// The start: runs a scenario file as PlayMaker would run its actions, and prints what each step did.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PVUE.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <scenario.json>");
                return 2;
            }
            var steps = ScenarioRunner.Run(ScenarioRunner.Load(args[0]));
            Console.WriteLine(steps.ToString(Formatting.Indented));
            return 0;
        }
    }
}
