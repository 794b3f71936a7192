using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using winPRIRATORScannerDesktopApplication.Forms;
using winPRIRATORScannerDesktopApplication.srSyncData;
using Xunit;

namespace PRIRATORScanner.Tests
{
    /// <summary>File > Upload / Download Changes: the program's SyncDataClient against stubs/SyncDataServer on loopback.</summary>
    public class SyncTests
    {
        [Fact]
        public void SendTeam_ThroughSyncDataClient_IsReturnedUnderItsServerID()
        {
            int port;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "http://127.0.0.1:" + port + "/SyncData";
            string dataFile = Path.Combine(Path.GetTempPath(), "SyncDataTest" + port + ".xml");
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../stubs/SyncDataServer/bin/Debug/net48/SyncDataServer.exe"));
            using (var server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + address + " \"" + dataFile + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    server.StandardOutput.ReadLine(); // "listening on …" once the host is open
                    var client = new SyncDataClient(new BasicHttpBinding(), new EndpointAddress(address));

                    Assert.Equal(0, client.returnContestList("admin", "wrong").Single().idps);
                    int contestID = client.returnContestList("admin", "admin").First().idps;

                    string reply = client.sendTeam(new TeamResults { ContestID = contestID, TeamID = 7, Name = "Roundtrip", TeamNumber = "101",
                        CategoryName = "Large", DivisionName = "Varsity", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now });
                    string text;
                    int? mainTeamID = frmUploadChanges.intReplyMainID(reply, out text);

                    TeamResults team = client.returnTeamResults("admin", "admin", contestID).Single(x => x.MainTeamID == mainTeamID);
                    Assert.Equal("Roundtrip", team.Name);
                    Assert.Empty(client.returnTeamResults("admin", "wrong", contestID));
                }
                finally
                {
                    server.Kill();
                    File.Delete(dataFile);
                }
            }
        }

        [Fact]
        public void UploadReply_IdTildeText_SavesTheID_PlainTextSavesNothing()
        {
            string text;
            Assert.Equal(412, frmUploadChanges.intReplyMainID("412~Team added~extra", out text));
            Assert.Equal("Team added", text);
            Assert.Null(frmUploadChanges.intReplyMainID("Contest 0 is not in the cloud", out text));
            Assert.Equal("Contest 0 is not in the cloud", text);
            Assert.Throws<FormatException>(() => frmUploadChanges.intReplyMainID("x~text", out text));
        }
    }
}
