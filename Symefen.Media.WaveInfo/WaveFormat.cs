/*
 * Holds a sampled audio format fixed at construction: bits per sample, channel count, a duration
 * value and sample rate, plus a bitrate derived once from them and exposed read-only.
 */
namespace Symefen.Media.WaveInfo
{
    public class WaveFormat
    {
        private int bitsPerSample;

        private int channels;

        private long miliseconds;

        private int samplesPerSecond;

        private int bitrate;

        public WaveFormat(int _bitsPerSample,
                          int _channels,
                          long _miliseconds,
                          int _samplesPerSecond)
        {
            this.bitsPerSample = _bitsPerSample;
            this.channels = _channels;
            this.miliseconds = _miliseconds;
            this.samplesPerSecond = _samplesPerSecond;
            // Bits per second divided by 1000 with integer truncation; for example, 44100 * 16 * 2
            // = 1411200 gives 1411. The product is computed in int arithmetic before dividing.
            this.bitrate = this.samplesPerSecond * this.bitsPerSample * this.channels / 1000;
        }

        public int BitResolution
        {
            get
            {
                return this.bitsPerSample;
            }
        }

        public int Channels
        {
            get
            {
                return this.channels;
            }
        }

        public long Miliseconds
        {
            get
            {
                return this.miliseconds;
            }
        }

        public int SampleRate
        {
            get
            {
                return this.samplesPerSecond;
            }
        }

        /// <summary>
        /// Computed only in the constructor; none of the properties have setters, so it cannot
        /// drift from them.
        /// </summary>
        public int Bitrate
        {
            get
            {
                return this.bitrate;
            }
        }
    }
}
