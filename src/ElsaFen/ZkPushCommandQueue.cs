/*
 * Keeps one FIFO queue per serial number, created on first Enqueue, in concurrent collections so
 * producers and the consumer can run on different threads. TryDequeue returns false with command
 * null when the serial has no queue or its queue is empty.
 */
using System.Collections.Concurrent;

namespace ElsaFen
{
    public static class ZkPushCommandQueue
    {
        private static readonly ConcurrentDictionary<string, ConcurrentQueue<ZkPushCommand>> _queues = new ConcurrentDictionary<string, ConcurrentQueue<ZkPushCommand>>();

        public static void Enqueue(string serialNumber, ZkPushCommand command)
        {
            var queue = _queues.GetOrAdd(serialNumber, _ => new ConcurrentQueue<ZkPushCommand>());
            queue.Enqueue(command);
        }

        public static bool TryDequeue(string serialNumber, out ZkPushCommand command)
        {
            command = null;
            return _queues.TryGetValue(serialNumber, out var queue) && queue.TryDequeue(out command);
        }
    }
}
