/*
 * Reads a store folder and scope names from the command line, sets the folder as the attribute's
 * persistence_path and opens one standalone-device context for all scopes. Each failed repair
 * prints the status number, its enum name and the latest error info before the reset. Both handles
 * are disposed before the library-wide cleanup runs.
 */
using System;

namespace com.fenrotia.lspmgmtclean.Example
{
    /// <summary>
    /// Repairs each scope of a store folder; a scope that can't be repaired is reported and reset.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- FOLDER SCOPE...");
                return 2;
            }

            using (var attribute = new LsPmgmtAttribute())
            {
                attribute.set("persistence_path", args[0]);
                using (var context = new LsPmgmtContext(LsPmgmtConstants.fenrotia_persistence_device.FENROTIA_PERSISTENCE_STANDALONE_DEVICE, attribute))
                {
                    foreach (string scope in args[1..])
                    {
                        try
                        {
                            context.repair(scope);
                            Console.WriteLine(scope + ": repaired");
                        }
                        catch (LsPmgmtException e)
                        {
                            // Casting to the status enum lets the line print the member name; a
                            // code with no matching member prints as the number again.
                            var status = (LsPmgmtConstants.fenrotia_persistence_status_codes)e.getStatusCode();
                            Console.WriteLine(scope + ": " + e.getStatusCode() + " " + status + " " + context.getInfo(scope, LsPmgmtConstants.FENROTIA_PRS_QUERY_ERR_INFO_LATEST));
                            // A reset that also throws leaves Main, which skips the remaining
                            // scopes and the cleanup.
                            context.reset(scope);
                            Console.WriteLine(scope + ": reset");
                        }
                    }
                }
            }
            LsPmgmtAPI.cleanup();
            return 0;
        }
    }
}
