// Starts the game at the splash scene and plays it from the commands on standard input.
new host().Run(System.Console.In, System.Console.Out);
