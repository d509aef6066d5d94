// Prints the matches of one RegexLib class in the text read from standard input:
//   dotnet run --project example -- CLASS_NAME < file
using System;
using System.Text.RegularExpressions;
using org.structs.root.Logging;

string name = args.Length > 0 ? args[0] : "";
Type type = typeof(EMAIL).Assembly.GetType("org.structs.root.Logging." + name);
if (type == null || !type.IsPublic || !typeof(Regex).IsAssignableFrom(type))
{
    Console.WriteLine($"Unknown class: {name}");
    return 1;
}

var regex = (Regex)Activator.CreateInstance(type);
foreach (Match match in regex.Matches(Console.In.ReadToEnd()))
{
    Console.WriteLine($"{match.Index}: {match.Value}");
    foreach (string group in regex.GetGroupNames())
    {
        if (!int.TryParse(group, out _))
            Console.WriteLine($"  {group}: {match.Groups[group].Value}");
    }
}
return 0;
