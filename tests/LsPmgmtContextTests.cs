/*
 * xUnit tests drive the attribute, the context and the API-level cleanup against real store files,
 * plus a round-trip check of CustomUTF8Marshal. Construction sets persistence_path before opening
 * the context, and Dispose releases the context, then the attribute, then deletes the folder.
 * Expected failures are checked by exact status code through assertStatus.
 */
using System;
using System.IO;
using com.fenrotia.utility;
using Xunit;

// LsPmgmtAPI.cleanup ends every live context, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.fenrotia.lspmgmtclean.Tests
{
    /// <summary>
    /// Each test gets its own store folder, and an attribute and context opened on it.
    /// </summary>
    public class LsPmgmtContextTests : IDisposable
    {
        /// <summary>
        /// CreateTempSubdirectory gives each test instance a new, uniquely named folder, so no
        /// store file is shared between tests.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;
        private readonly LsPmgmtAttribute attribute = new LsPmgmtAttribute();
        private readonly LsPmgmtContext context;

        public LsPmgmtContextTests()
        {
            attribute.set("persistence_path", folder);
            context = openContext();
        }

        public void Dispose()
        {
            context.Dispose();
            attribute.Dispose();
            Directory.Delete(folder, true);
        }

        private LsPmgmtContext openContext()
        {
            return new LsPmgmtContext(LsPmgmtConstants.fenrotia_persistence_device.FENROTIA_PERSISTENCE_STANDALONE_DEVICE, attribute);
        }

        private static void assertStatus(int statusCode, Action call)
        {
            // Assert.Throws needs exactly LsPmgmtException, not a subclass, and returns it so that
            // its code can be compared.
            Assert.Equal(statusCode, Assert.Throws<LsPmgmtException>(call).getStatusCode());
        }

        [Fact]
        public void resetWritesTheStoreInTheAttributesFolderAndBadKeysAreRejected()
        {
            Assert.Equal(0, context.reset("s"));
            Assert.True(File.Exists(Path.Combine(folder, "s")));

            // An empty key and an unknown key both fail with the same code, 510017.
            assertStatus(510017, () => attribute.set("", folder));
            assertStatus(510017, () => attribute.set("unknown", folder));
        }

        [Fact]
        public void contextForAnUnknownDeviceIsRefused()
        {
            assertStatus(510019, () => new LsPmgmtContext(5, attribute));
        }

        [Fact]
        public void repairKeepsAHealthyStoreRebuildsADamagedOneAndReportsAMissingOne()
        {
            context.reset("healthy");
            string healthy = File.ReadAllText(Path.Combine(folder, "healthy"));
            Assert.Equal(0, context.repair("healthy"));
            Assert.Equal(healthy, File.ReadAllText(Path.Combine(folder, "healthy")));

            File.WriteAllText(Path.Combine(folder, "damaged"), "damaged");
            // Overwritten content makes the first repair throw 510028, and the test then expects a
            // second repair of the same scope to return 0.
            assertStatus(510028, () => context.repair("damaged"));
            Assert.Equal(0, context.repair("damaged"));

            assertStatus(510014, () => context.repair("missing"));
        }

        [Fact]
        public void getInfoNamesTheLastFailureAndRefusesOtherVersions()
        {
            assertStatus(510014, () => context.repair("missing"));
            string info = context.getInfo("missing", LsPmgmtConstants.FENROTIA_PRS_QUERY_ERR_INFO_LATEST);
            Assert.Contains("status=\"510014\"", info);
            Assert.Contains("call=\"fenrotia_persistence_repair\"", info);

            // The versioned query for 2.0 is refused with 510003 rather than answered.
            assertStatus(510003, () => context.getInfo("missing", LsPmgmtConstants.FENROTIA_PRS_QUERY_ERR_INFO_VERSION("2.0")));
        }

        [Fact]
        public void cleanupEndsContextsOpenedBeforeIt()
        {
            LsPmgmtAPI.cleanup();

            // The fixture's context now fails with 510006, while a new one on the same attribute
            // works, so cleanup leaves the attribute usable.
            assertStatus(510006, () => context.repair("s"));
            using (var after = openContext())
            {
                Assert.Equal(0, after.reset("s"));
            }
        }
    }

    public class CustomUTF8MarshalTests
    {
        [Theory]
        [InlineData("Grüße, 世界")]
        [InlineData(null)]
        [InlineData("")]
        public void stringSurvivesTheRoundTrip(string managedString)
        {
            IntPtr buffer = CustomUTF8Marshal.stringToByteBuffer(managedString);
            // null maps to IntPtr.Zero, while the empty string still gets a buffer.
            Assert.Equal(managedString == null, buffer == IntPtr.Zero);
            Assert.Equal(managedString, CustomUTF8Marshal.byteBufferToString(buffer));
            // In the null case FreeHGlobal receives IntPtr.Zero and does nothing.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
        }
    }
}
