// PESQ_Runtime stand-in. This is NOT the ITU-T P.862 (PESQ) reference program, which PESQ Manager runs
// as PESQ_Utils/PESQ_Runtime.exe and which can't be had here. It takes the same command line,
//   PESQ_Runtime +16000|+8000 [+wb] "reference.wav" "target.wav" "report.txt",
// reads both 16-bit PCM WAV files, scores the target by its signal-to-noise ratio against the reference
// (identical files give 4.5, the top score; 0 dB or less gives 1.0), prints the score and appends one line
// to the report: reference, target, score, sample rate, mode.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PESQ_Runtime
{
    static class Program
    {
        static int Main(string[] args)
        {
            int sampleRate = 8000;
            string mode = "nb";
            var paths = new List<string>();
            foreach (string arg in args)
            {
                // "+wb" and the rate only label the report line; the score ignores both, unlike
                // P.862, where wideband mode and sample rate change the scoring.
                if (arg == "+wb") mode = "wb";
                else if (arg.StartsWith("+")) sampleRate = int.Parse(arg.Substring(1), CultureInfo.InvariantCulture);
                else paths.Add(arg);
            }
            if (paths.Count != 3)
            {
                Console.WriteLine("Usage: PESQ_Runtime +16000|+8000 [+wb] reference.wav target.wav report.txt");
                return 1;
            }

            short[] reference, target;
            try
            {
                reference = ReadPcm16(paths[0]);
                target = ReadPcm16(paths[1]);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error : " + ex.Message);
                return 1;
            }

            double score = Score(reference, target);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Prediction (stand-in, not P.862) : Score = {0:0.000}", score));
            File.AppendAllText(paths[2], string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2:0.000}\t{3}\t{4}{5}",
                paths[0], paths[1], score, sampleRate, mode, Environment.NewLine));
            return 0;
        }

        // Signal-to-noise ratio of the target against the reference, mapped from 0..40 dB onto 1.0..4.5.
        static double Score(short[] reference, short[] target)
        {
            double signal = 0, noise = 0;
            int length = Math.Max(reference.Length, target.Length);
            for (int i = 0; i < length; i++)
            {
                double r = i < reference.Length ? reference[i] : 0;
                double t = i < target.Length ? target[i] : 0;
                signal += r * r;
                noise += (r - t) * (r - t);
            }
            if (noise == 0) return 4.5;
            double snr = 10 * Math.Log10(signal / noise);
            return 1.0 + 3.5 * Math.Max(0, Math.Min(40, snr)) / 40;
        }

        static short[] ReadPcm16(string path)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                if (new string(reader.ReadChars(4)) != "RIFF") throw new InvalidDataException(path + " is not a WAV file");
                reader.ReadInt32();
                if (new string(reader.ReadChars(4)) != "WAVE") throw new InvalidDataException(path + " is not a WAV file");
                bool pcm16 = false;
                while (true)
                {
                    string id = new string(reader.ReadChars(4));
                    int size = reader.ReadInt32();
                    if (id == "fmt ")
                    {
                        byte[] format = reader.ReadBytes(size);
                        pcm16 = BitConverter.ToInt16(format, 0) == 1 && BitConverter.ToInt16(format, 14) == 16;
                    }
                    else if (id == "data")
                    {
                        if (!pcm16) throw new InvalidDataException(path + " is not 16-bit PCM");
                        byte[] data = reader.ReadBytes(size);
                        var samples = new short[data.Length / 2];
                        Buffer.BlockCopy(data, 0, samples, 0, samples.Length * 2);
                        return samples;
                    }
                    else reader.ReadBytes(size + (size & 1));
                }
            }
        }
    }
}
