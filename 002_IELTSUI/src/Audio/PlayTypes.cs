using System;

namespace IELTS.Audio
{
    /// <summary>
    /// 播放器状态。打开、停止、播放结束都是同一个“停止”状态，各处按自己的名字判断。
    /// </summary>
    public enum PalyStatus
    {
        /// <summary>
        /// 停止（未播放）
        /// </summary>
        Stop = 0,
        /// <summary>
        /// 已打开（未播放）
        /// </summary>
        bassOpen = Stop,
        /// <summary>
        /// 播放停止
        /// </summary>
        bassStop = Stop,
        /// <summary>
        /// 停止播放（含播放到结尾）
        /// </summary>
        StopPlayback = Stop,
        /// <summary>
        /// 播放结束
        /// </summary>
        StoperEnd = Stop,
        /// <summary>
        /// 完成
        /// </summary>
        Complete = Stop,
        /// <summary>
        /// 播放中
        /// </summary>
        Play = 1,
        /// <summary>
        /// 暂停
        /// </summary>
        Pause = 2,
        /// <summary>
        /// 录音中（锁定，不能播放）
        /// </summary>
        Lock = 3,
        /// <summary>
        /// 一段播完，继续播放下一段（ucPlayer 发出）
        /// </summary>
        PlayContinue = 4
    }

    /// <summary>
    /// 流格式
    /// </summary>
    public enum TStreamFormat
    {
        sfMp3 = (int)AudioEngine.Codec.Mp3,
        sfAAC = (int)AudioEngine.Codec.Aac,
        WAVE_PCM = (int)AudioEngine.Codec.Wave
    }

    /// <summary>
    /// 时间
    /// </summary>
    public struct TStreamTime
    {
        /// <summary>
        /// 毫秒
        /// </summary>
        public uint ms;
    }

    /// <summary>
    /// 流信息
    /// </summary>
    public struct TStreamInfo
    {
        /// <summary>
        /// 长度
        /// </summary>
        public TStreamTime Length;
    }

    /// <summary>
    /// 播放时间事件参数（毫秒）
    /// </summary>
    public class TimeEventArgs : EventArgs
    {
        public TimeEventArgs(uint playTimes, uint length, PalyStatus status)
        {
            this.PlayTimes = playTimes;
            this.Length = length;
            this.Status = status;
        }

        /// <summary>
        /// 已播放时间
        /// </summary>
        public uint PlayTimes { get; private set; }

        /// <summary>
        /// 总长度
        /// </summary>
        public uint Length { get; private set; }

        public PalyStatus Status { get; private set; }
    }

    /// <summary>
    /// 状态改变事件参数
    /// </summary>
    public class PlayEventArgs : EventArgs
    {
        public PlayEventArgs(PalyStatus status)
        {
            this.Status = status;
        }

        public PalyStatus Status { get; private set; }
    }
}
