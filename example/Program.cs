#:project ../src/DontTrustThePot.csproj
#:property PublishAot=false
// Plays the host: starts the plugin, runs typed commands, breaks other names.
using DontTrustThePot;

new PotModule().Start();
string? line;
while ((line = Console.ReadLine()) != null)
{
    if (ETGModConsole.Commands.TryGetValue(line, out var command))
    {
        command(new string[0]);
    }
    else
    {
        new MinorBreakable { name = line }.Break();
    }
}
