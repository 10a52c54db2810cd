/*
 * Runs the built game as a child process per player, types commands into its standard input and
 * compares the printed lines. STEAM_PERSONA stands for the Steam sign-in, null meaning none, and
 * STEAM_ID fixes the player's id. End closes input, which stops the game loop, and returns
 * everything printed; ReadUntil reads while the game runs, so the LAN host stays up as clients
 * join.
 */
using System.Diagnostics;
using Xunit;

// Each test runs the built game: lines typed in, printed lines read back.
public class GameTests
{
    private const string SteamId = "42";
    private static readonly string[] NoSteamMenu = ["Steamworks.NET initialization failed!", "Welcome Player", "Steam <color=#e67864>NOT</color> Connected"];

    private static Process Start(string persona, params string[] typed)
    {
        var start = new ProcessStartInfo("dotnet", AppContext.BaseDirectory + "Program.dll") { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["STEAM_PERSONA"] = persona;
        start.Environment["STEAM_ID"] = SteamId;
        var game = Process.Start(start);
        typed.ToList().ForEach(game.StandardInput.WriteLine);
        return game;
    }

    private static List<string> ReadUntil(Process game, string expected)
    {
        var read = new List<string>();
        // Stops at the expected line or after 300 lines, so a missing line fails the assertion
        // instead of hanging; past the end of output ReadLine adds nulls until the cap.
        while (read.LastOrDefault() != expected && read.Count < 300)
        {
            read.Add(game.StandardOutput.ReadLine());
        }
        return read;
    }

    private static string[] End(Process game)
    {
        game.StandardInput.Close();
        // Empty entries are dropped so the trailing newline adds no blank item.
        return game.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void WithoutSteamTheMenuSaysSoAndTheSteamButtonsDoNothing()
    {
        Assert.Equal(NoSteamMenu, End(Start(null, "HostSteam", "JoinSteam")));
    }

    [Fact]
    public void SignedInTheMenuGreetsThePlayerAndHostSteamOpensTheirLobby()
    {
        Assert.Equal(["Welcome Ann", "Steam Connected", "Status: True connect: True", "Ann's Lobby", "1"], End(Start("Ann", "HostSteam")).Take(5));
    }

    [Fact]
    public void JoinSteamOpensFriendsAndAnInviteJoinsOnlyASteamId()
    {
        var game = Start("Ann", "JoinSteam", "accept not-a-number", "accept " + SteamId);
        Assert.Equal(["Welcome Ann", "Steam Connected", "Steam overlay: Friends", SteamId], End(game));
    }

    [Fact]
    public void LANClientsJoinTheHostWhoseLobbyCountsThem()
    {
        var host = Start(null, "HostLAN");
        // The host prints its local address and a count of 1, itself; each joining client raises
        // the count by one.
        Assert.Equal([.. NoSteamMenu, IPAddressUtility.GetLocalIPAddress(), "1"], ReadUntil(host, "1"));
        var first = Start(null, "JoinLAN 127.0.0.1");
        Assert.Contains("2", ReadUntil(host, "2"));
        var second = Start(null, "JoinLAN 127.0.0.1");
        Assert.Contains("3", ReadUntil(host, "3"));
        Assert.Equal([.. NoSteamMenu, "127.0.0.1"], End(first));
        End(second);
        End(host);
    }
}
