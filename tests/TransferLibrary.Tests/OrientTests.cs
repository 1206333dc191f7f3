using TransferLibrary;
using Xunit;

// The tests share tbar.bl's table and one temp file name, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TransferLibrary.Tests
{
    public class OrientTests
    {
        [Fact]
        public void PrimMetniTurkceOkunurOkunamayanSifirOlur()
        {
            var orient = new tOrient();
            Assert.Equal(1234.50m, orient.primDuzenle("1.234,50"));
            Assert.Equal(0m, orient.primDuzenle("abc"));
        }
    }
}
