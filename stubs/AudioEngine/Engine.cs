// Stands in for the native audio engine, the sound card and the microphone: it reads a stream's
// length from the file's own headers (WAV RIFF; MP3 and ADTS AAC frames summed), keeps time on a
// clock, sends no samples anywhere, and records silence from the microphone into a WAVE PCM file.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace AudioEngine
{
    /// <summary>
    /// 流的编码
    /// </summary>
    public enum Codec
    {
        None,
        Mp3,
        Aac,
        Wave
    }

    /// <summary>
    /// 音频引擎：一个打开的流、一个时钟、一个录音文件
    /// </summary>
    public class Engine
    {
        private readonly Stopwatch clock = new Stopwatch();

        private FileStream record;

        private long recordMax;

        private static readonly int[] Mp3Rates1 = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 };

        private static readonly int[] Mp3Rates2 = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };

        private static readonly int[] AacRates = { 96000, 88200, 64000, 48000, 44100, 32000, 24000, 22050, 16000, 12000, 11025, 8000, 7350 };

        /// <summary>
        /// 打开的流的长度（毫秒），没有打开的流为 -1
        /// </summary>
        public long Length { get; private set; } = -1;

        /// <summary>
        /// 播放位置或已录音的时间（毫秒）
        /// </summary>
        public long Position
        {
            get { return this.record != null ? this.clock.ElapsedMilliseconds : Math.Min(this.clock.ElapsedMilliseconds, Math.Max(this.Length, 0)); }
        }

        /// <summary>
        /// 声卡的左右声道音量
        /// </summary>
        private int leftVolume, rightVolume;

        /// <summary>
        /// 由文件头判断编码，判断不出为 None
        /// </summary>
        public static Codec Detect(string path)
        {
            byte[] data = Read(path);
            foreach (Codec codec in new[] { Codec.Wave, Codec.Aac, Codec.Mp3 })
            {
                if (Measure(data, codec) >= 0)
                {
                    return codec;
                }
            }
            return Codec.None;
        }

        public bool Open(string path, Codec codec)
        {
            this.clock.Reset();
            this.Length = Measure(Read(path), codec);
            return this.Length >= 0;
        }

        public void Close()
        {
            this.clock.Reset();
            this.Length = -1;
        }

        /// <summary>
        /// 从头播放
        /// </summary>
        public bool Play()
        {
            this.clock.Restart();
            return this.Length >= 0;
        }

        public void Pause()
        {
            this.clock.Stop();
        }

        public void Resume()
        {
            this.clock.Start();
        }

        public void Stop()
        {
            this.clock.Reset();
        }

        public void SetVolume(int left, int right)
        {
            this.leftVolume = left;
            this.rightVolume = right;
        }

        /// <summary>
        /// 开始录音到 path（8000 Hz，16 位，单声道），最长 max 毫秒
        /// </summary>
        public void Record(string path, long max)
        {
            this.recordMax = max;
            this.record = new FileStream(path, FileMode.Create);
            this.record.Write(WaveHeader(0), 0, 44);
            this.clock.Restart();
        }

        /// <summary>
        /// 结束录音：麦克风录到的静音写入文件，长度与录音时间相同
        /// </summary>
        public void StopRecord()
        {
            if (this.record == null)
            {
                return;
            }
            int bytes = (int)Math.Min(this.clock.ElapsedMilliseconds, this.recordMax) * 16;
            this.record.Write(new byte[bytes], 0, bytes);
            this.record.Position = 0;
            this.record.Write(WaveHeader(bytes), 0, 44);
            this.record.Close();
            this.record = null;
            this.clock.Reset();
        }

        private static byte[] WaveHeader(int bytes)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            writer.Write(36 + bytes);
            writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(8000);
            writer.Write(16000);
            writer.Write((short)2);
            writer.Write((short)16);
            writer.Write(Encoding.ASCII.GetBytes("data"));
            writer.Write(bytes);
            return stream.ToArray();
        }

        private static byte[] Read(string path)
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// 流的长度（毫秒），不是该编码为 -1
        /// </summary>
        private static long Measure(byte[] d, Codec codec)
        {
            if (d == null || d.Length < 12)
            {
                return -1;
            }
            if (codec == Codec.Wave)
            {
                return MeasureWave(d);
            }
            // ID3v2 标签（有页脚再加 10 字节）
            int p = 0;
            if (d[0] == 'I' && d[1] == 'D' && d[2] == '3')
            {
                p = 10 + (d[6] << 21 | d[7] << 14 | d[8] << 7 | d[9]) + ((d[5] & 0x10) != 0 ? 10 : 0);
            }
            double seconds = 0;
            int frames = 0, size = 0, samples = 0, rate = 0;
            while (p + 7 <= d.Length && (codec == Codec.Aac ? AacFrame(d, p, ref size, ref samples, ref rate) : Mp3Frame(d, p, ref size, ref samples, ref rate)))
            {
                seconds += (double)samples / rate;
                p += size;
                frames++;
            }
            return frames > 0 ? (long)Math.Round(seconds * 1000) : -1;
        }

        private static long MeasureWave(byte[] d)
        {
            if (Encoding.ASCII.GetString(d, 0, 4) != "RIFF" || Encoding.ASCII.GetString(d, 8, 4) != "WAVE")
            {
                return -1;
            }
            long byteRate = 0;
            for (int p = 12; p + 8 <= d.Length; )
            {
                string id = Encoding.ASCII.GetString(d, p, 4);
                long size = BitConverter.ToUInt32(d, p + 4);
                if (id == "fmt " && p + 20 <= d.Length)
                {
                    byteRate = BitConverter.ToUInt32(d, p + 16);
                }
                if (id == "data" && byteRate > 0)
                {
                    return Math.Min(size, d.Length - p - 8) * 1000 / byteRate;
                }
                p += 8 + (int)Math.Min(size + (size & 1), d.Length);
            }
            return -1;
        }

        /// <summary>
        /// MPEG 1/2/2.5 Layer III 帧头
        /// </summary>
        private static bool Mp3Frame(byte[] d, int p, ref int size, ref int samples, ref int rate)
        {
            int version = (d[p + 1] >> 3) & 3, bitrate = d[p + 2] >> 4, index = (d[p + 2] >> 2) & 3;
            if (d[p] != 0xFF || (d[p + 1] & 0xE0) != 0xE0 || version == 1 || ((d[p + 1] >> 1) & 3) != 1 || bitrate == 0 || bitrate == 15 || index == 3)
            {
                return false;
            }
            rate = new[] { 44100, 48000, 32000 }[index] >> (version == 0 ? 2 : 3 - version);
            samples = version == 3 ? 1152 : 576;
            size = (version == 3 ? 144 : 72) * (version == 3 ? Mp3Rates1 : Mp3Rates2)[bitrate] * 1000 / rate + ((d[p + 2] >> 1) & 1);
            return true;
        }

        /// <summary>
        /// ADTS 帧头
        /// </summary>
        private static bool AacFrame(byte[] d, int p, ref int size, ref int samples, ref int rate)
        {
            int index = (d[p + 2] >> 2) & 15;
            size = (d[p + 3] & 3) << 11 | d[p + 4] << 3 | d[p + 5] >> 5;
            if (d[p] != 0xFF || (d[p + 1] & 0xF6) != 0xF0 || index >= AacRates.Length || size < 7)
            {
                return false;
            }
            rate = AacRates[index];
            samples = 1024 * ((d[p + 6] & 3) + 1);
            return true;
        }
    }
}
