/*
 * Gives each subclass T one lazily created shared instance through Instance. Static fields exist
 * once per closed generic type, so every T has its own instance and lock.
 */
namespace IELTS.DataAccess
{
    /// <summary>
    /// 单例模式
    /// 说明：把一个类设计为单例的方法如下：
    /// 1、有一个Singleton<T>的类。
    /// 2、写一个子类继承于Singleton<T>。
    /// 3、取得单例的方法是：子类名称.Instance 即可。无需new()........
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Singleton<T> where T : new()
    {
        //为了线程同步而设的对象
        private static readonly object SysRoot = new object();
        //单件：实例单一化
        private static T _t;

        public static T Instance
        {
            get
            {
                if (_t == null)
                {
                    lock (SysRoot)
                    {
                        // The null check is repeated under the lock, so two threads that both saw
                        // null create only one instance.
                        if (_t == null)
                            _t = new T();
                    }
                }
                return _t;
            }
        }
    }
}
