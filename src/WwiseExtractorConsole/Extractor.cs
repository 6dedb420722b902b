/*
 * Finds RIFF/WAVE chunks inside every file under InputFolder, saves each as a temporary .wem and
 * converts it to .ogg with the external ww2ogg tool, then optionally revorb. Tool output reaches
 * callers through the two events, so handlers must be attached before Execute.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace WwiseExtractor;

public class Extractor
{
    public string InputFolder { get; set; }
    public string OutputFolder { get; set; }
    public event DataReceivedEventHandler OutputDataReceived;
    public event DataReceivedEventHandler ErrorDataReceived;

    public bool Execute(bool exactExtraction, bool quickExtraction, bool retainTempFile)
    {
        if (!Directory.Exists(InputFolder))
            return false;

        // Deleted at the end unless retainTempFile is set.
        string tempFolder = Directory.CreateDirectory(Path.Combine(OutputFolder, "temp")).FullName;
        // Numbers output names across all files and decides the return value.
        int extracted = 0;
        foreach (string file in Directory.GetFiles(InputFolder, "*", SearchOption.AllDirectories))
        {
            if (exactExtraction && Array.IndexOf(new[] { ".pck", ".bnk", ".wem" }, Path.GetExtension(file).ToLower()) < 0)
                continue;

            byte[] data = File.ReadAllBytes(file);
            for (int i = 0; i + 12 <= data.Length; i++)
            {
                // Skips the 4 size bytes at offsets 4–7, comparing only the "RIFF" and "WAVE"
                // tags.
                if (data[i] != 'R' || Encoding.ASCII.GetString(data, i, 12).Remove(4, 4) != "RIFFWAVE")
                    continue;

                string name = Path.GetFileName(file) + "_" + extracted;
                string wem = Path.Combine(tempFolder, name + ".wem");
                string ogg = Path.Combine(OutputFolder, name + ".ogg");
                // Length is the size field plus 8 header bytes, capped at the bytes left: a size
                // of 7 gives 15.
                using (FileStream stream = File.Create(wem))
                    stream.Write(data, i, Math.Min(BitConverter.ToInt32(data, i + 4) + 8, data.Length - i));

                Run("ww2ogg", $"\"{wem}\" -o \"{ogg}\"");
                if (!quickExtraction)
                    Run("revorb", $"\"{ogg}\"");
                extracted++;
            }
        }

        if (!retainTempFile)
            Directory.Delete(tempFolder, true);
        return extracted > 0;
    }

    void Run(string fileName, string arguments)
    {
        // WaitForExit makes each tool finish before the next one reads its file.
        Process process = Process.Start(new ProcessStartInfo(fileName, arguments)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        process.OutputDataReceived += OutputDataReceived;
        process.ErrorDataReceived += ErrorDataReceived;
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        process.WaitForExit();
    }
}
