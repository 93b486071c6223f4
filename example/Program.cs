// The start: runs the game in the example host, reading one command a line from the keyboard or a
// piped file. Settings: --data DIR (the player's data), --screen WxH, --bundles DIR (asset bundles).
using System;
using System.IO;

string data = "data", bundles = Path.Combine(AppContext.BaseDirectory, "bundles");
int width = 1280, height = 720;
for (int i = 0; i + 1 < args.Length; i += 2)
{
	if (args[i] == "--data") data = args[i + 1];
	else if (args[i] == "--bundles") bundles = args[i + 1];
	else if (args[i] == "--screen")
	{
		string[] size = args[i + 1].Split('x');
		width = int.Parse(size[0]);
		height = int.Parse(size[1]);
	}
}
Host host = new Host(data, width, height, bundles, Console.Out);
string line;
while ((line = Console.ReadLine()) != null && host.Command(line)) { }
