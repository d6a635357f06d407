/*
 * Wraps one shared audio engine behind static members that keep a play status, guard engine calls
 * with one lock, and raise status and time events. Open, play, pause, resume, stop and record each
 * work through the lock and then call Change. Change stores the new status and, for playing,
 * starts a background Tick thread tagged with a fresh session object. Tick polls every 200 ms,
 * reports progress and stops the engine at the end. Replacing or clearing the session makes any
 * older Tick thread quit on its next poll. Recording sets Lock, which blocks opening and playing
 * until StopPlayback.
 */
using System;
using System.Threading;
using AudioEngine;

namespace IELTS.Audio
{
    /// <summary>
    /// 共用的播放器：包装音频引擎，管理状态和事件
    /// </summary>
    public class ZPlay
    {
        /// <summary>
        /// 唯一的播放器实例
        /// </summary>
        public static class Instance
        {
            /// <summary>
            /// One engine serves both playback and recording, so starting either one first closes
            /// whatever the engine is doing.
            /// </summary>
            private static readonly Engine engine = new Engine();

            /// <summary>
            /// Guards engine calls, Status and session, so that callers and the Tick thread do not
            /// interleave.
            /// </summary>
            private static readonly object sync = new object();

            /// <summary>
            /// 当前播放线程的标记，换掉即让旧线程退出
            /// </summary>
            private static object session;

            /// <summary>
            /// 状态改变
            /// </summary>
            public static event EventHandler<PlayEventArgs> StatusChanged;

            /// <summary>
            /// 播放中每 200 毫秒一次（后台线程），播放到结尾时再以 Stop 状态发一次
            /// </summary>
            public static event EventHandler<TimeEventArgs> TimesChanged;

            /// <summary>
            /// Written by Change and by Tick on its background thread. All the stop names share one
            /// value, so comparing against any of them matches every stopped state.
            /// </summary>
            public static PalyStatus Status { get; private set; }

            /// <summary>
            /// 播放位置或已录音的时间（毫秒）
            /// </summary>
            public static uint Position
            {
                // Read without the lock. During recording it gives the recorded time, and callers
                // have to poll it because recording starts no Tick thread.
                get { return (uint)engine.Position; }
            }

            /// <summary>
            /// 取消所有事件回调
            /// </summary>
            public static void UnCallBackEvent()
            {
                // Assigning null inside the class drops every subscriber of both events at once.
                StatusChanged = null;
                TimesChanged = null;
            }

            /// <summary>
            /// 由文件头判断格式
            /// </summary>
            public static TStreamFormat GetFileFormat(string path)
            {
                // The engine's codec value is cast straight to TStreamFormat, whose members reuse
                // the codec numbers.
                return (TStreamFormat)Engine.Detect(path);
            }

            /// <summary>
            /// 打开文件（先关闭当前文件），录音中不能打开
            /// </summary>
            /// <param name="userData">附加数据，保留，可为 null</param>
            public static bool OpenFile(string path, TStreamFormat format, object userData = null)
            {
                // Close would stop the recording, so opening is refused while Lock is set.
                if (Status == PalyStatus.Lock)
                {
                    return false;
                }
                // Close stops playback or recording before the new file opens, and it raises
                // StatusChanged if the status was not already stopped.
                Close();
                lock (sync)
                {
                    return engine.Open(path, (Codec)format);
                }
            }

            public static void GetStreamInfo(ref TStreamInfo info)
            {
                // A negative engine length is reported as 0.
                info.Length.ms = (uint)Math.Max(engine.Length, 0);
            }

            /// <summary>
            /// 从头播放
            /// </summary>
            public static bool StartPlayback()
            {
                lock (sync)
                {
                    // The Lock check is made inside the lock, so a recording started on another
                    // thread cannot slip in between the check and Play. A failed Play leaves the
                    // status unchanged.
                    if (Status == PalyStatus.Lock || !engine.Play())
                    {
                        return false;
                    }
                }
                // Because run is true, the session is replaced and a new Tick thread starts, so
                // any earlier Tick thread stops reporting.
                Change(PalyStatus.Play, true);
                return true;
            }

            public static void PausePlayback()
            {
                lock (sync)
                {
                    if (Status != PalyStatus.Play)
                    {
                        return;
                    }
                    engine.Pause();
                }
                // Because run is false, the session is cleared and the Tick thread ends on its
                // next poll. ResumePlayback then starts a new one.
                Change(PalyStatus.Pause, false);
            }

            public static void ResumePlayback()
            {
                lock (sync)
                {
                    if (Status != PalyStatus.Pause)
                    {
                        return;
                    }
                    engine.Resume();
                }
                Change(PalyStatus.Play, true);
            }

            /// <summary>
            /// 停止播放；录音中则结束录音并写完文件
            /// </summary>
            public static void StopPlayback()
            {
                lock (sync)
                {
                    // Both calls are made in any state, so this one method ends recording as well
                    // as playback.
                    engine.StopRecord();
                    engine.Stop();
                }
                Change(PalyStatus.Stop, false);
            }

            public static void Close()
            {
                StopPlayback();
                // Called outside the lock, after the stop has already been applied.
                engine.Close();
            }

            /// <summary>
            /// 设置左右声道音量
            /// </summary>
            public static void SetPlayerVolume(int left, int right)
            {
                engine.SetVolume(left, right);
            }

            /// <summary>
            /// 从麦克风录音到 path（WAVE PCM），最长 max 毫秒；状态为 Lock，StopPlayback 结束
            /// </summary>
            public static void StartRecord(string path, int max)
            {
                Close();
                engine.Record(path, max);
                // No Tick thread is started, so TimesChanged is not raised while recording.
                Change(PalyStatus.Lock, false);
            }

            /// <summary>
            /// 设置状态（run 为 true 时开始一个播放线程），状态变了才通知
            /// </summary>
            private static void Change(PalyStatus status, bool run)
            {
                PalyStatus old;
                lock (sync)
                {
                    old = Status;
                    Status = status;
                    // A new object each time makes the token unique. A thread started with it
                    // finds mark != session as soon as another Change runs.
                    session = run ? new object() : null;
                    if (run)
                    {
                        new Thread(Tick) { IsBackground = true }.Start(session);
                    }
                }
                // The handler is copied before the null test, so a subscriber removed on another
                // thread between the test and the call cannot cause a null call.
                EventHandler<PlayEventArgs> handler = StatusChanged;
                // All stop names equal 0, so moving from one stopped name to another raises
                // nothing. The event is raised outside the lock, on the caller's thread.
                if (old != status && handler != null)
                {
                    handler(null, new PlayEventArgs(status));
                }
            }

            /// <summary>
            /// 播放线程：报告时间，播放到结尾时停止
            /// </summary>
            private static void Tick(object mark)
            {
                bool end = false;
                while (!end)
                {
                    // Sleeps first, so the first report comes about 200 ms after play starts or
                    // resumes.
                    Thread.Sleep(200);
                    uint length, times;
                    lock (sync)
                    {
                        // Another Change has replaced or cleared the session, so the thread quits
                        // without raising any event.
                        if (mark != session)
                        {
                            return;
                        }
                        length = (uint)Math.Max(engine.Length, 0);
                        // Position is capped at length, so end turns true once playback reaches
                        // it. For example, length 0 gives times 0 and end on the first poll.
                        times = Math.Min((uint)engine.Position, length);
                        end = times >= length;
                        if (end)
                        {
                            // Status is set directly rather than through Change, so this thread
                            // raises the StatusChanged itself further down.
                            engine.Stop();
                            Status = PalyStatus.Stop;
                            session = null;
                        }
                    }
                    EventHandler<TimeEventArgs> handler = TimesChanged;
                    if (handler != null)
                    {
                        // The last report carries Stop, with times equal to length.
                        handler(null, new TimeEventArgs(times, length, end ? PalyStatus.Stop : PalyStatus.Play));
                    }
                }
                EventHandler<PlayEventArgs> changed = StatusChanged;
                if (changed != null)
                {
                    // Raised on this background thread, not on the thread that started playback.
                    changed(null, new PlayEventArgs(PalyStatus.Stop));
                }
            }
        }
    }
}
