using System;
using System.IO;
using Xunit;

namespace com.fenrotia.lspmgmtclean.Tests
{
    public class LsPmgmtContextTests
    {
        [Fact]
        public void repairOfADamagedStoreThrowsCompleteLossThenSucceeds()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "s"), "damaged");
            using var attribute = new LsPmgmtAttribute();
            attribute.set("persistence_path", folder);
            using var context = new LsPmgmtContext(LsPmgmtConstants.fenrotia_persistence_device.FENROTIA_PERSISTENCE_STANDALONE_DEVICE, attribute);

            var e = Assert.Throws<LsPmgmtException>(() => context.repair("s"));
            Assert.Equal(510028, e.getStatusCode());
            Assert.Equal(0, context.repair("s"));
        }
    }
}
