/*
 * Drives the program's HTTP upload and download classes directly against an IpStationStandIn
 * started per test on a local port with a user and password. Each test then checks what the
 * station stored (PathOf), the requests it answered (Requests) and what the call returned. Every
 * call runs on a background thread through RunWithin, so a call that hangs fails the test after
 * the given seconds. Files the tests write sit beside the station's folder and are deleted in
 * finally blocks.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using IP_ST2015_Setting_Software;
using SettingSoftware.Tests;
using Xunit;

// The device calls no menu reaches (firmware upload, upload and reset, time setting, sound file
// download), each against an IP station stand-in the test starts.
public class DeviceCallTests
{
    /// <summary>
    /// The same user and password start the station and authenticate the calls, so each call here
    /// is expected to log in.
    /// </summary>
    const string User = "SYSTEM1";
    const string Password = "secret";

    // Runs a call on its own thread, as the program does, and fails instead of hanging.
    static void RunWithin(int seconds, ThreadStart call)
    {
        // A background thread does not keep the test process alive if the call never returns.
        var thread = new Thread(call) { IsBackground = true };
        thread.Start();
        Assert.True(thread.Join(seconds * 1000), "the call did not end within " + seconds + " s");
    }

    // The requests the stand-in answered after the credentials were sent.
    static string[] Answered(IpStationStandIn station)
    {
        // A request the station refused for lack of credentials is logged ending in " 401", for
        // example "POST /prg_upload.cgi 401". Those are dropped here.
        return station.Requests().Where(r => !r.EndsWith(" 401")).ToArray();
    }

    [Fact]
    public void FirmwareUploadLeavesTheFileAtTheStationAndResetsAfterOK()
    {
        using (var station = new IpStationStandIn(User, Password))
        {
            // The firmware goes in the parent of the station's folder, named after that folder, so
            // it is unique per station and not mistaken for a stored file.
            string firmware = Path.Combine(station.Folder, "..", Path.GetFileName(station.Folder) + ".bin");
            var bytes = new byte[70000];
            // A fixed seed gives the same 70000 bytes on every run.
            new Random(9).NextBytes(bytes);
            File.WriteAllBytes(firmware, bytes);
            try
            {
                var upload = new N8000.FirmwareUpload("http://127.0.0.1", station.Port, "prg_upload.cgi");
                // Each inner array is a form field. The "file" field carries the path of the file
                // to send.
                upload.SetPostParam(new[] { new[] { "access", "APP" }, new[] { "file", firmware } });
                upload.SetAuthentication(true, User, Password);
                RunWithin(60, upload.UploadStart);

                Assert.Equal(bytes, File.ReadAllBytes(station.PathOf("firmware.bin")));
                // Expected order: the upload, a check with the access parameter, then the reset.
                Assert.Equal(new[] { "POST /prg_upload.cgi 200", "GET /prg_upload.cgi?access=APP 200", "GET /reset.cgi?access=APP 200" },
                             Answered(station));
                Assert.Equal("OK", upload.GetReceiveData());
            }
            finally
            {
                File.Delete(firmware);
            }
        }
    }

    [Fact]
    public void ConfigFileUploadStoresTheTextAndCallsReset()
    {
        using (var station = new IpStationStandIn(User, Password))
        {
            byte[] text = Encoding.Default.GetBytes("[system]\r\nsystem_name=A\r\n[equipment]\r\nex_id=1\r\n");
            var upload = new N8000.ConfigFileUpload("http://127.0.0.1", station.Port, "file_upload.cgi");
            // Here the "file" field has no path; its content is the text passed as the second
            // argument.
            upload.SetPostParam(new[] { new[] { "access", "APP" }, new[] { "file" } }, text);
            upload.SetAuthentication(true, User, Password);
            upload.SetTimeoutTime(20 * 1000);
            RunWithin(60, upload.UploadStart);

            Assert.Equal(text, File.ReadAllBytes(station.PathOf("config.txt")));
            // Unlike the firmware upload, no check request comes before the reset, and the reset
            // carries no access parameter.
            Assert.Equal(new[] { "POST /file_upload.cgi 200", "GET /reset.cgi 200" }, Answered(station));
        }
    }

    [Fact]
    public void PostTimeStoresTheTimeItSent()
    {
        using (var station = new IpStationStandIn(User, Password))
        {
            var socket = new MySocket.HTTPSocket("127.0.0.1", station.Port, "");
            socket.SetAuthentication(true, User, Password);
            socket.SetTimeoutTime(20 * 1000);
            // The quoted parts are literal. The rest gives month abbreviation, day, year, hour and
            // minute in the invariant culture, for example t_yy=Jan/05/2024&t_hh=09&t_mm=30.
            const string format = "'t_yy='MMM'/'dd'/'yyyy'&t_hh='HH'&t_mm='mm";
            string before = DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
            RunWithin(60, socket.PostTime);
            string after = DateTime.Now.ToString(format, CultureInfo.InvariantCulture);

            Assert.Equal("OK", socket.GetReceiveData());
            // The time is taken before and after the call, so a minute that turns during the call
            // still matches one of the two.
            Assert.Contains(File.ReadAllText(station.PathOf("time.txt")), new[] { before, after });
        }
    }

    [Fact]
    public void GetMP3ReturnsAnUploadedSoundFileWithItsHeader()
    {
        using (var station = new IpStationStandIn(User, Password))
        {
            string sound = Path.Combine(station.Folder, "..", Path.GetFileName(station.Folder) + "_chime.mp3");
            var bytes = new byte[300000];
            new Random(3).NextBytes(bytes);
            File.WriteAllBytes(sound, bytes);
            try
            {
                // Uploaded as the Sound File upload sends it: header and bytes from GetAllPlayFileData.
                DataRow row = dllIP2DB.ip2.DB.PlayFile.NewRow();
                row["sound_path"] = sound;
                byte[] data = dllIP2DB.ip2.dataConverter.GetAllPlayFileData(row);
                var upload = new N8000.ConfigFileUpload("http://127.0.0.1", station.Port, "mp3_upload.cgi");
                upload.SetPostParam(new[] { new[] { "file" } }, data);
                upload.SetAuthentication(true, User, Password);
                upload.SetTimeoutTime(20 * 1000);
                RunWithin(60, upload.Post);
                Assert.Equal("OK", upload.GetReceiveData());

                // The station stores a sound under its name encoded by ChnToHex, and GetMP3 asks
                // for it by that name.
                string name = dllIP2DB.ip2.dataConverter.ChnToHex(Path.GetFileName(sound));
                Func<byte[]> get = () =>
                {
                    var socket = new MySocket.HTTPSocket("127.0.0.1", station.Port, name);
                    socket.SetAuthentication(true, User, Password);
                    socket.SetTimeoutTime(20 * 1000);
                    RunWithin(60, socket.GetMP3);
                    return socket.GetReceiveMP3Data();
                };

                // The download must give back exactly the uploaded block, header and bytes.
                Assert.Equal(data, get());

                // A transfer that ends early, in the file and then in the header, ends the call
                // with no data.
                string sounds = station.PathOf(Path.Combine("sounds", name)), headers = station.PathOf(Path.Combine("headers", name));
                // Cutting the stored sound to 1000 bytes makes the transfer end early, and the
                // call returns null.
                File.WriteAllBytes(sounds, bytes.Take(1000).ToArray());
                Assert.Null(get());
                // Now the header ends early and the sound is empty, which must also give null.
                File.WriteAllBytes(headers, File.ReadAllBytes(headers).Take(100).ToArray());
                File.WriteAllBytes(sounds, new byte[0]);
                Assert.Null(get());
            }
            finally
            {
                File.Delete(sound);
            }
        }
    }
}
