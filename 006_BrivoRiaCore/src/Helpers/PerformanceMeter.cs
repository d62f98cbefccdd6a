using System;
using System.Diagnostics;
using log4net;

namespace BrivoRia.Core.Helpers
{
    /// <summary>
    /// Measures the time from its creation to its disposal and logs it under the given name.
    /// </summary>
    public sealed class PerformanceMeter : IDisposable
    {
        private readonly string _name;
        private readonly ILog _logger;
        private readonly Stopwatch _stopwatch;

        public PerformanceMeter(string name, ILog logger)
        {
            _name = name;
            _logger = logger;
            _stopwatch = Stopwatch.StartNew();
        }

        public void Dispose()
        {
            _stopwatch.Stop();
            _logger.DebugFormat("{0}: {1} ms", _name, _stopwatch.ElapsedMilliseconds);
        }
    }
}
