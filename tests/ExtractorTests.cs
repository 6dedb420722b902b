/*
 * Runs Extractor on a random temp folder of files with embedded RIFF/WAVE chunks and checks output
 * counts, revorb use and extension filtering.
 */
using System.IO;
using WwiseExtractor;
using Xunit;

public class ExtractorTests
{
    string root = Path.GetTempPath() + Path.GetRandomFileName();
    string log;

    int Extract(string output, bool exact, bool quick, bool retain)
    {
        // Outputs go to siblings of root such as root.quick, so later runs never rescan earlier
        // output.
        Extractor extractor = new Extractor { InputFolder = root, OutputFolder = root + output };
        extractor.OutputDataReceived += (sender, e) => log += e.Data;
        Assert.True(extractor.Execute(exact, quick, retain));
        return Directory.GetFileSystemEntries(root + output, "*", SearchOption.AllDirectories).Length;
    }

    [Fact]
    public void ExtractsEverySoundWithTheChosenOptions()
    {
        string sound = "RIFF\a\0\0\0WAVEone";
        Directory.CreateDirectory(root + "/sub/sub");
        // The 13-byte truncated copy still has the full header, so a.BNK yields two sounds and
        // four in total.
        File.WriteAllText(root + "/a.BNK", "BKHD" + sound + sound.Remove(13));
        File.WriteAllText(root + "/sub/b.dat", sound);
        File.WriteAllText(root + "/sub/sub/b.dat", sound);

        // Nine entries: the kept temp folder, four .wem and four .ogg files.
        Assert.Equal(9, Extract(".quick", false, true, true));
        Assert.DoesNotContain("revorb", log);
        Assert.Equal(4, Extract(".all", false, false, false));
        Assert.Equal(sound, File.ReadAllText(root + ".all/a.BNK_0.ogg"));
        Assert.Contains("revorb", log);
        Assert.Equal(2, Extract(".exact", true, false, false));
    }

    [Fact]
    public void MissingInputFolderExtractsNothing()
    {
        Assert.False(new Extractor { InputFolder = root }.Execute(false, false, false));
    }
}
