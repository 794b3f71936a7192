using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Forms;
using winPRIRATORScannerDesktopApplication.srSyncData;
using Xunit;
using static PRIRATORScanner.Tests.TestData;

namespace PRIRATORScanner.Tests
{
    /// <summary>File > Upload / Download Changes: the program's SyncDataClient against stubs/SyncDataServer on loopback.</summary>
    public class SyncTests
    {
        /// <summary>Starts stubs/SyncDataServer on the address with a data file of its own, and returns once it listens.</summary>
        static Process StartServer(string address, string dataFile)
        {
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../stubs/SyncDataServer/bin/Debug/net48/SyncDataServer.exe"));
            var server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + address + " \"" + dataFile + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine(); // "listening on …" once the host is open
            return server;
        }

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
            using (var server = StartServer(address, dataFile))
            {
                try
                {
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

        /// <summary>
        /// File > Download Changes of the stand-in's contest, run ten times from the shown form on the UI thread as the
        /// program runs it: every section's call is answered, also after the message boxes that come between them
        /// (under Mono a call stalled until it timed out, and the run ended in an error).
        /// </summary>
        [Fact]
        public void DownloadForm_ShownOnTheUIThread_GetsEveryReply()
        {
            // The form's client takes the App.config endpoint, as the program's does.
            var endpoint = ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints[0];
            string dataFile = Path.Combine(Path.GetTempPath(), "SyncDataTest" + endpoint.Address.Port + ".xml");
            int completed = 0;
            // The data layer is started on this thread: started on the form's, Mono's test host lost the client endpoint.
            Bll.GetAllContests();
            using (var server = StartServer(endpoint.Address.ToString(), dataFile))
            {
                try
                {
                    // The empty sections' message boxes, the closing one and a failed call's, closed as they come.
                    ShowForm(() => new frmDownloadChanges(), control =>
                    {
                        control("tbUserName").Text = "admin";
                        control("tbPassword").Text = "admin";
                        foreach (string box in new[] { "cbContest", "cbTeam", "cbCoach", "cbRoom", "cbStudent", "cbTests", "cbAnswerKey", "cbScores" })
                            ((CheckBox)control(box)).Checked = true;
                        ((Button)control("btnRefresh")).PerformClick();
                        for (int run = 0; run < 10; run++)
                        {
                            ((Button)control("btSubmit")).PerformClick();
                            // The last section's line, after its call; a failed call ends the run before it.
                            if (control("tbCompletedList").Text.Contains("No valid interview answers found"))
                                completed++;
                        }
                    }, f => f.Close());
                    Assert.Equal(10, completed);
                }
                finally
                {
                    server.Kill();
                    File.Delete(dataFile);
                }
            }
        }

        /// <summary>
        /// File > Upload Changes of a student's objective answers that the cloud refuses (the student and test were never
        /// uploaded), from the shown form as the program runs it: the log names the service's reply, not "added".
        /// </summary>
        [Fact]
        public void UploadForm_ScoreTheCloudRefuses_IsLoggedWithTheServicesReply()
        {
            var endpoint = ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints[0];
            string dataFile = Path.Combine(Path.GetTempPath(), "SyncDataTest" + endpoint.Address.Port + ".xml");
            var contest = Contest();
            var test = Test(contest.ContestID, 6, 1);
            Bll.stp_Insert_Answers_Objective(Student(Team(contest.ContestID).TeamID, Class(contest.ContestID).ClassID).StudentID, test.TestID, "test", "A,B");
            clsPRIRATORScannerBLL.Classes.clsVariables.intContestID = contest.ContestID;
            string log = null;
            using (var server = StartServer(endpoint.Address.ToString(), dataFile))
            {
                try
                {
                    // "Are you sure …?" is answered Yes.
                    ShowForm(() => new frmUploadChanges(), control =>
                    {
                        ((CheckBox)control("cbObjective")).Checked = true;
                        ((Button)control("btSubmit")).PerformClick();
                        log = control("tbCompletedList").Text;
                    }, f => f.DialogResult = DialogResult.Yes);

                    Assert.Contains("There was an error uploading the student score.  Student 0 or test 0 is not in the cloud: answers not kept.", log);
                    Assert.DoesNotContain("Student score added", log);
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
