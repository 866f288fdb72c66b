/*
 * Runs Program.Main on scripted input lines and checks the printed state lines and sounds. Scene
 * state stays in static fields after Main returns, so some tests call Program.Play afterwards to
 * keep going. Difficulty deletes the PlayerPrefs file first so a value left by an earlier test
 * cannot reach its two runs.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class Tests
{
    readonly StringWriter output = new();

    /// <summary>
    /// output is shared by every Run in one test, so the returned text includes all earlier runs'
    /// lines.
    /// </summary>
    string Run(params string[] lines)
    {
        Console.SetOut(output);
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Program.Main();
        return output.ToString();
    }

    static IEnumerable<Meteor> Meteors() => SceneManager.objects.Select(o => o.GetComponent<Meteor>()).OfType<Meteor>();

    /// <summary>
    /// Both coordinates have to be out of range, so only the corner regions count.
    /// </summary>
    static bool OffScreen(Meteor m) => Math.Abs(m.transform.position.x) > 8.5f && Math.Abs(m.transform.position.y) > 5.5f;

    [Theory, InlineData("quit", 1), InlineData("difficulty 2", 2)]
    public void Difficulty(string line, int speed)
    {
        File.Delete("PlayerPrefs");
        Run(line, "quit");
        Run("play", "60");
        // 60 frames of 1/60 s make one second, so the distance from startPosition equals the speed
        // per second, to one decimal.
        Assert.All(Meteors(), m => Assert.Equal(speed, (m.transform.position - m.startPosition).magnitude, 1));
    }

    [Fact]
    public void Play() => Assert.Contains("Text(0.0,0.0) Falcon(0.0,0.0) Canon(0.0,0.0) SpawnPoint(0.0,1.0) Meteor(", Run("play"));

    [Fact]
    public void Quit() => Assert.DoesNotContain("Falcon", Run("quit", "play"));

    [Fact]
    public void Fly()
    {
        var output = Run("difficulty 0", "play", "30 W", "30 A", "600 UpArrow", "1 Escape");
        Assert.Contains("Falcon(-8.8,2.5)", output);
        Assert.EndsWith("Menu(0.0,0.0) Slider(0.0,0.0)\n", output);
    }

    [Fact]
    public void Shoot()
    {
        // Each input line prints one state line, plus the sound line from the first shot, so
        // lines[5] follows "1 Mouse0" and lines[6] follows the 125 frames; screen (1500, 540) maps
        // to world (5, 0).
        var lines = Run("difficulty 0", "play", "1 Mouse0 1500,540", "29", "1 Mouse0", "125").Split('\n');
        Assert.Single(lines, "sound: Canon");
        Assert.Contains("Laser(1.0,0.0)", lines[5]);
        Assert.DoesNotContain("Laser", lines[6]);
    }

    [Fact]
    public void Hit()
    {
        Run("difficulty 0", "play", "30");
        var meteor = Meteors().MinBy(m => m.transform.position.magnitude);
        var hit = meteor.transform.position;
        // Inverts ScreenToWorldPoint, so the click lands on the meteor's world position.
        Program.Play($"1 Mouse0 {960 + 108 * hit.x},{540 + 108 * hit.y}");
        Program.Play("125");
        Assert.Contains("SCORE:1", output.ToString());
        Assert.NotEqual(hit, meteor.transform.position);
    }

    [Fact]
    public void Crash()
    {
        Run("difficulty 3", "play", "30 W");
        // Steps single frames until the falcon's sound appears, giving up after 600.
        for (int frame = 0; frame < 600 && !output.ToString().Contains("sound: Falcon"); frame++)
        {
            Program.Play("1");
        }
        Assert.Contains("sound: Falcon\nScore(0.0,0.0) Text(0.0,0.0)SCORE:0 Falcon(0.0,0.0)", output.ToString());
        Assert.All(Meteors().Take(3), m => Assert.True(OffScreen(m)));
    }

    [Fact]
    public void Spawn()
    {
        // 5570 frames at 1/60 s are about 92.8 seconds of play.
        Run("difficulty 0", "play", "5570");
        Assert.Equal(33, Meteors().Count());
        Assert.All(Meteors(), m => Assert.True(OffScreen(m)));
    }
}
