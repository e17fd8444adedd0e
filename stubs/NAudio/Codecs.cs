// Replacement for NAudio's two Windows-codec classes (theirs reach Windows' ACM codec): an MP3
// reader decoding with the NLayer package, and a format conversion built on NAudio.Core's
// resampler. Every other NAudio type comes from NAudio.Core.
using System;
using System.Collections.Generic;
using NAudio.Wave.SampleProviders;

namespace NAudio.Wave
{
    /// <summary>Decodes the whole MP3 file to 32-bit float samples.</summary>
    public class Mp3FileReader : WaveStream
    {
        readonly byte[] data;
        readonly WaveFormat format;

        public Mp3FileReader(string mp3FileName)
        {
            using var mpeg = new NLayer.MpegFile(mp3FileName);
            format = WaveFormat.CreateIeeeFloatWaveFormat(mpeg.SampleRate, mpeg.Channels);
            var samples = new List<float>();
            var buffer = new float[4096];
            int n;
            while ((n = mpeg.ReadSamples(buffer, 0, buffer.Length)) > 0)
                for (int i = 0; i < n; i++) samples.Add(buffer[i]);
            data = new byte[samples.Count * 4];
            Buffer.BlockCopy(samples.ToArray(), 0, data, 0, data.Length);
        }

        public override WaveFormat WaveFormat => format;
        public override long Length => data.Length;
        public override long Position { get; set; }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int n = (int)Math.Min(count, data.Length - Position);
            if (n <= 0) return 0;
            Array.Copy(data, Position, buffer, offset, n);
            Position += n;
            return n;
        }
    }

    /// <summary>Converts a stream to 16-bit PCM of the target rate and channel count.</summary>
    public class WaveFormatConversionStream : WaveStream
    {
        readonly IWaveProvider output;
        readonly WaveFormat format;
        long position;

        public WaveFormatConversionStream(WaveFormat targetFormat, WaveStream sourceStream)
        {
            format = targetFormat;
            ISampleProvider samples = sourceStream.ToSampleProvider();
            if (samples.WaveFormat.Channels == 2 && targetFormat.Channels == 1) samples = samples.ToMono();
            else if (samples.WaveFormat.Channels == 1 && targetFormat.Channels == 2) samples = new MonoToStereoSampleProvider(samples);
            if (samples.WaveFormat.SampleRate != targetFormat.SampleRate) samples = new WdlResamplingSampleProvider(samples, targetFormat.SampleRate);
            output = samples.ToWaveProvider16();
        }

        public override WaveFormat WaveFormat => format;
        public override long Length => 0;
        public override long Position { get => position; set => throw new NotSupportedException(); }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int n = output.Read(buffer, offset, count);
            position += n;
            return n;
        }
    }
}
