using System;
using System.IO;
using LorviLia.Client.ControlEx.ComHandler;
using Xunit;

// The tests share one scanner: the file named by SCANNER_INPUT.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorviLia.Client.Tests
{
    public class ClientTests : IDisposable
    {
        private readonly string scannerInput = Path.GetTempFileName();

        public ClientTests()
        {
            Environment.SetEnvironmentVariable("SCANNER_INPUT", this.scannerInput);
        }

        public void Dispose()
        {
            File.Delete(this.scannerInput);
        }

        [Fact]
        public void StartScanReturnsTheBarcodeReadAndEmptyWhenNothingIsThere()
        {
            File.WriteAllText(this.scannerInput, "6901234567890\n");
            Assert.Equal("6901234567890", PosModule.startScan());
            Assert.Equal("", PosModule.startScan());
        }

        [Fact]
        public void IsOnlineIsFalseOnlyWhenTheHardwareFindsNoConnection()
        {
            Assert.True(PosModule.IsOnline("127.0.0.1"));
            Assert.False(PosModule.IsOnline("not an address"));
        }
    }
}
