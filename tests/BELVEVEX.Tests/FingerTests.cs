/*
 * Tests fingerprint enrolment and lookup by client and by consumption record. PutFinger and
 * PutImage write a raw image to a temp file and set FINGERSDK_IMAGE to it, or clear that variable
 * for no finger; a capture in frmAddFinger or frmFinger then takes whatever image is set.
 * Enrolment goes through the client list and frmAddFinger. The template must then appear both in
 * the service's finger data and in Finger.data beside the test binaries, whose layout is 516-byte
 * records that Template parses.
 */
using System;
using System.IO;
using System.Linq;
using BELVEVEX.Data;
using BELVEVEX.MRYServer;
using Xunit;
using static BELVEVEX.Tests.Ui;

namespace BELVEVEX.Tests
{
	[Collection("program")]
	public class FingerTests
	{
		private static readonly string fingerFile = AppDomain.CurrentDomain.BaseDirectory + "Finger.data";

		/// <summary>
		/// xUnit builds a new instance for each test, so Finger.data is removed before every test.
		/// </summary>
		public FingerTests()
		{
			// Finger.data of an earlier run names clients of an earlier service.
			System.IO.File.Delete(fingerFile);
		}

		/// <summary>Puts finger k on the reader's stand-in, or none for null.</summary>
		private static void PutFinger(int? k)
		{
			byte[] image = null;
			if(k != null)
			{
				// Each byte's value is its row index × (k + 1) × 3, modulo 256, so different k
				// give different images. For example, with k = 1, row 10 gives 10 × 2 × 3 = 60.
				image = new byte[Finger.ImageWidth * Finger.ImageHeight];
				for(int i = 0; i < image.Length; i++)
					image[i] = (byte)(i / Finger.ImageWidth * (k.Value + 1) * 3 % 256);
			}
			PutImage(image);
		}

		private static void PutImage(byte[] image)
		{
			string file = null;
			if(image != null)
			{
				// A fresh file on each call means a new image never overwrites one written
				// earlier.
				file = Path.Combine(Path.GetTempPath(), Unique("finger") + ".raw");
				System.IO.File.WriteAllBytes(file, image);
			}
			// Setting the variable to null removes it, which the tests treat as no finger present.
			Environment.SetEnvironmentVariable("FINGERSDK_IMAGE", file);
		}

		private static void SelectClient(Form1 main, ClientInfo client)
		{
			Click(main, "MnuClient");
			Set(main, "txtClientName", client.ClientName);
			Find<PageControl>(main, "pageControlClient").QueryPage.PerformClick();
			// Column 1 holds the client name; the selected row is the client the add-finger button
			// acts on.
			Select(main, "lviewClient", 1, client.ClientName);
		}

		private static ClientInfo Enrolled(Form1 main, int finger)
		{
			ClientInfo client = NewClient(Unique("指纹客户"));
			PutFinger(finger);
			Enrol(main, client);
			return client;
		}

		/// <summary>Enrols the finger on the reader for the client.</summary>
		private static void Enrol(Form1 main, ClientInfo client)
		{
			SelectClient(main, client);
			Dialog<frmAddFinger>(f =>
			{
				Click(f, "btnOK");
				Box("保存指纹成功");
				Click(f, "btnOK");
			});
			Click(main, "btnAddFinger");
		}

		/// <summary>The template stored for the client in a Finger.data image, or null.</summary>
		private static byte[] Template(byte[] data, int clientID)
		{
			// Each record is a 4-byte client number read by BitConverter in machine byte order,
			// followed by a 512-byte template. A tail shorter than 516 bytes is ignored, and the
			// first match wins.
			for(int i = 0; i + 516 <= data.Length; i += 516)
				if(BitConverter.ToInt32(data, i) == clientID)
					return data.Skip(i + 4).Take(512).ToArray();
			return null;
		}

		[Fact]
		public void EnrolTakesTheSameFingerTwiceAndSavesTheTemplateOnTheServiceAndInFingerData()
		{
			Program("admin", "admin", main =>
			{
				ClientInfo client = NewClient(Unique("录指纹"));
				SelectClient(main, client);
				// The capture sequence checks several cases. No finger draws a message. Finger 1
				// followed by finger 2 is refused with an error-code message. After that refusal,
				// two more captures of finger 1 succeed, which shows a mismatch restarts the pair.
				PutFinger(null);
				Dialog<frmAddFinger>(f =>
				{
					Assert.Equal(client.ClientName, Find<System.Windows.Forms.TextBox>(f, "txtClientName").Text);
					Box("没有检测到手指");
					Click(f, "btnOK");
					PutFinger(1);
					Click(f, "btnOK");
					PutFinger(2);
					Box("错误代码：109");
					Click(f, "btnOK");
					PutFinger(1);
					Click(f, "btnOK");
					Box("保存指纹成功");
					Click(f, "btnOK");
				});
				Click(main, "btnAddFinger");
				byte[] stored;
				Assert.Equal(0, Server.GetFinger(RemoteData.ActorInfo, out stored).Code);
				Assert.Equal(RemoteData.sbFingerTemplate, Template(stored, client.ClientID));
				Assert.Equal(RemoteData.sbFingerTemplate, Template(System.IO.File.ReadAllBytes(fingerFile), client.ClientID));
			});
		}

		[Fact]
		public void EnrolOfAnotherClientLeavesATemplateHoldingItsNumberAlone()
		{
			Program("admin", "admin", main =>
			{
				ClientInfo first = NewClient(Unique("指纹客户"));
				ClientInfo second = NewClient(Unique("指纹客户"));
				// The number must fit in one byte, so the byte cast below keeps it whole.
				Assert.True(second.ClientID < 256);
				// A dark finger whose template starts with the bytes of the second client's number.
				byte[] dark = new byte[Finger.ImageWidth * Finger.ImageHeight];
				// Only the first Length / 512 bytes are set; the rest of the image stays zero.
				for(int i = 0; i < dark.Length / 512; i++)
					dark[i] = (byte)second.ClientID;
				PutImage(dark);
				Enrol(main, first);
				PutFinger(8);
				Enrol(main, second);
				PutImage(dark);
				Dialog<frmFinger>(f => Click(f, "btnOK"));
				Click(main, "btnGetFinger");
				// The lookup with the dark image must list only the first client, not the second,
				// even though the first client's stored template begins with the second client's
				// number.
				Assert.Equal(new[] { first.ClientName }, Rows(main, "lviewClient").Select(r => r[1]));
			});
		}

		[Fact]
		public void FindClientListsExactlyTheClientOfTheFingerOrSaysNoneMatched()
		{
			Program("admin", "admin", main =>
			{
				ClientInfo first = Enrolled(main, 3);
				ClientInfo second = Enrolled(main, 4);
				foreach(ClientInfo client in new[] { first, second })
				{
					// Clears the name box that SelectClient filled during enrolment.
					Set(main, "txtClientName", "");
					PutFinger(client == first ? 3 : 4);
					Dialog<frmFinger>(f => Click(f, "btnOK"));
					Click(main, "btnGetFinger");
					Assert.Equal(new[] { client.ClientName }, Rows(main, "lviewClient").Select(r => r[1]));
				}
				PutFinger(11);
				Dialog<frmFinger>(f => Click(f, "btnOK"));
				Box("未找到指定指纹的用户");
				Click(main, "btnGetFinger");
				PutFinger(null);
				Dialog<frmFinger>(f =>
				{
					Box("没有检测到手指");
					Click(f, "btnOK");
					// With no finger detected, the dialog stays open after its message and is left
					// with Cancel.
					Assert.True(f.Visible);
					Click(f, "btnCancel");
				});
				Click(main, "btnGetFinger");
				// A cancelled lookup leaves the list showing the previous lookup's client.
				Assert.Equal(new[] { second.ClientName }, Rows(main, "lviewClient").Select(r => r[1]));
			});
		}

		[Fact]
		public void ConsumeByFingerListsThatClientsRecords()
		{
			Program("admin", "admin", main =>
			{
				ClientInfo client = Enrolled(main, 5);
				ConsumeTests.NewConsume(client, "指一");
				ConsumeTests.NewConsume(client, "指二");
				Click(main, "MnuConsume");
				// Finger 5 from enrolment is still the current image, so this capture matches the
				// enrolled client.
				Dialog<frmFinger>(f => Click(f, "btnOK"));
				Click(main, "btnGetFingle");
				Assert.Equal(new[] { "指一", "指二" }, Rows(main, "lviewConsume").Select(r => r[4]));
			});
		}

		[Fact]
		public void DownloadRewritesFingerDataFromTheService()
		{
			Program("admin", "admin", main =>
			{
				ClientInfo client = Enrolled(main, 6);
				// Fills Finger.data with 1000 zero records, so only the download can restore this
				// client's template.
				System.IO.File.WriteAllBytes(fingerFile, new byte[516 * 1000]);
				Click(main, "MnuUser");
				Box("下载指纹信息成功");
				Click(main, "btnDownFinger");
				byte[] stored;
				Assert.Equal(0, Server.GetFinger(RemoteData.ActorInfo, out stored).Code);
				// The downloaded file must equal the service's bytes exactly.
				Assert.Equal(stored, System.IO.File.ReadAllBytes(fingerFile));
				Assert.NotNull(Template(stored, client.ClientID));
				// The lookup after the download must find the client through the rewritten file,
				// using finger 6, which is still set.
				Dialog<frmFinger>(f => Click(f, "btnOK"));
				Click(main, "MnuClient");
				Click(main, "btnGetFinger");
				Assert.Equal(new[] { client.ClientName }, Rows(main, "lviewClient").Select(r => r[1]));
			});
		}
	}
}
