// Stand-in for the web page that holds the plug-in: starts App, then prints the page after each input line.
using System;
using System.Windows;
using TreeViewContextMenuBinding;

Plugin plugin = new Plugin(new App());
Console.Write(plugin.Draw());
for (string line; (line = Console.ReadLine()) != null;)
{
    Console.WriteLine("> " + line);
    plugin.Input(line);
    Console.Write(plugin.Draw());
}

plugin.Exit();
