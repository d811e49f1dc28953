// STAND-IN for NAudio's DirectSoundOut (a sound device; the package's class needs dsound.dll).
// Plays nothing: a background thread reads the provider at its real byte rate and discards the
// samples, so the stream's position moves as if it were heard.
using System;
using System.Threading;

namespace NAudio.Wave
{
    /// <summary>
    /// Discards samples on a background thread in 20 ms slices, sleeping out what is left of each
    /// slice, until the state becomes Stopped, the object is disposed or Read returns 0.
    /// PlaybackStopped is then raised on that thread with any exception from Read, unlike NAudio,
    /// which posts it to the creating thread's synchronization context.
    /// </summary>
    public class DirectSoundOut : IWavePlayer
    {
        private IWaveProvider m_provider;
        private Thread m_thread;
        private volatile PlaybackState m_state = PlaybackState.Stopped;
        private volatile bool m_disposed;

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public float Volume { get; set; } = 1.0f;

        public PlaybackState PlaybackState
        {
            get { return m_state; }
        }

        public void Init(IWaveProvider waveProvider)
        {
            m_provider = waveProvider;
        }

        public void Play()
        {
            if (m_provider == null)
            {
                throw new InvalidOperationException("Must call Init first");
            }
            m_state = PlaybackState.Playing;
            if (m_thread == null || !m_thread.IsAlive)
            {
                m_thread = new Thread(PlaybackThread) { IsBackground = true, Name = "DirectSoundOut stand-in" };
                m_thread.Start();
            }
        }

        public void Pause()
        {
            if (m_state == PlaybackState.Playing)
            {
                m_state = PlaybackState.Paused;
            }
        }

        public void Stop()
        {
            m_state = PlaybackState.Stopped;
        }

        private void PlaybackThread()
        {
            const int slice_ms = 20;
            Exception error = null;
            try
            {
                while (!m_disposed && m_state != PlaybackState.Stopped)
                {
                    if (m_state == PlaybackState.Paused)
                    {
                        Thread.Sleep(slice_ms);
                        continue;
                    }
                    WaveFormat format = m_provider.WaveFormat;
                    int bytes = format.AverageBytesPerSecond * slice_ms / 1000;
                    bytes -= bytes % format.BlockAlign;
                    byte[] buffer = new byte[Math.Max(bytes, format.BlockAlign)];
                    DateTime start = DateTime.UtcNow;
                    if (m_provider.Read(buffer, 0, buffer.Length) == 0)
                    {
                        break;
                    }
                    int rest = slice_ms - (int)(DateTime.UtcNow - start).TotalMilliseconds;
                    if (rest > 0)
                    {
                        Thread.Sleep(rest);
                    }
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            m_state = PlaybackState.Stopped;
            PlaybackStopped?.Invoke(this, new StoppedEventArgs(error));
        }

        public void Dispose()
        {
            m_disposed = true;
            m_state = PlaybackState.Stopped;
            if (m_thread != null && m_thread != Thread.CurrentThread)
            {
                m_thread.Join(500);
            }
        }
    }
}
