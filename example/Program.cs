using System.Globalization;

// The start: loads the MenuPage scene with the saved PlayerPrefs given as KEY=VALUE arguments
// ("complete" as after a finished level), then reads one command a line from standard input:
// click NAME, wait SECONDS, show NAME.
Host host = new Host(args);
string line;
while(host.scene == "MenuPage" && (line = Console.ReadLine()) != null){
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "", name = words.Length > 1 ? words[1] : "";
	if(command == "click") Console.WriteLine(host.Click(name) ?? "clicked " + name);
	else if(command == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) host.Wait(seconds);
	else if(command == "show") Console.WriteLine(host.Show(name));
	else if(command != "") Console.WriteLine("unknown command: " + line);
}
if(host.scene != "MenuPage") Console.WriteLine("loaded scene " + host.scene + " with loading.levelname " + loading.levelname);
