// Stand-in for Windows.Foundation, Windows.Storage.Streams and the AsTask/await extensions of
// System.Runtime.WindowsRuntime: an async result is a Task finished before the call returns, a buffer
// wraps a byte array.
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public interface IAsyncOperation<TResult> { }

    internal sealed class AsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        internal readonly Task<TResult> Task;
        internal AsyncOperation(System.Func<TResult> work) { Task = System.Threading.Tasks.Task.FromResult(work()); }
    }
}

namespace Windows.Storage.Streams
{
    public interface IBuffer { uint Length { get; } }

    internal sealed class Buffer : IBuffer
    {
        internal readonly byte[] Bytes;
        internal Buffer(byte[] bytes) { Bytes = bytes; }
        public uint Length => (uint)Bytes.Length;
    }

    public sealed class DataReader
    {
        private readonly byte[] bytes;
        private int position;
        private DataReader(byte[] bytes) { this.bytes = bytes; }

        public static DataReader FromBuffer(IBuffer buffer) => new DataReader(((Buffer)buffer).Bytes);

        /// <summary>Reads the given count of UTF-8 code units (bytes) as text.</summary>
        public string ReadString(uint codeUnitCount)
        {
            string s = Encoding.UTF8.GetString(bytes, position, (int)codeUnitCount);
            position += (int)codeUnitCount;
            return s;
        }
    }
}

namespace System
{
    public static class WindowsRuntimeSystemExtensions
    {
        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source) => ((AsyncOperation<TResult>)source).Task;
        public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> source) => source.AsTask().GetAwaiter();
    }
}
