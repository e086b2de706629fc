/*
 * Unit checks of how GameResult counts collected element types, and of FileHelper's hashing,
 * copying and path helpers; each file test works in its own randomly named temp folder.
 */
using System.IO;
using System.Text;
using Xunit;

public class GameResultTests
{
	[Fact]
	public void CountsTrackedTypesAndIceOnlyWhenNotTracked ()
	{
		GameResult result = new GameResult ();
		// Type 5 is tracked in the first slot and type 2 in the second; the third slot is never
		// set.
		result.SetElemType_1 (5);
		result.SetElemType_2 (2);
		result.CollectElem (5);
		result.CollectElem (5);
		result.CollectElem (2); // tracked, so not ice even though 2 is the ice type
		result.CollectElem (9); // neither tracked nor ice
		Assert.Equal (2, result.ElemNum_1);
		Assert.Equal (1, result.ElemNum_2);
		Assert.Equal (0, result.ElemNum_3); // type never registered
		Assert.Equal (0, result.IceNum);
		result.SetIceType (9);
		result.CollectElem (9);
		Assert.Equal (1, result.IceNum);
		result.SetElemType_1 (5); // setting again keeps the count
		Assert.Equal (2, result.ElemNum_1);
	}
}

public class FileHelperTests
{
	static string TempDir ()
	{
		string dir = Path.Combine (Path.GetTempPath (), "fh" + Path.GetRandomFileName ());
		Directory.CreateDirectory (dir);
		return dir;
	}

	[Fact]
	public void Md5OfBytesAndOfFileAgree ()
	{
		byte[] data = Encoding.UTF8.GetBytes ("abc");
		// The byte overload and the file overload must give the same lowercase hex digest for the
		// same three bytes.
		Assert.Equal ("900150983cd24fb0d6963f7d28e17f72", FileHelper.Instance.GetMD5 (data));
		string file = Path.Combine (TempDir (), "a.bin");
		File.WriteAllBytes (file, data);
		Assert.Equal ("900150983cd24fb0d6963f7d28e17f72", FileHelper.Instance.GetMD5 (file));
	}

	[Fact]
	public void CopyAllToCopiesSubfolders ()
	{
		// The target is an "out" folder that does not exist yet, so CopyAllTo has to create it
		// along with sub/deep.
		string src = TempDir (), dst = Path.Combine (TempDir (), "out");
		Directory.CreateDirectory (Path.Combine (src, "sub", "deep"));
		File.WriteAllText (Path.Combine (src, "top.txt"), "1");
		File.WriteAllText (Path.Combine (src, "sub", "deep", "leaf.txt"), "2");
		FileHelper.Instance.CopyAllTo (src, dst);
		Assert.Equal ("1", File.ReadAllText (Path.Combine (dst, "top.txt")));
		Assert.Equal ("2", File.ReadAllText (Path.Combine (dst, "sub", "deep", "leaf.txt")));
	}

	[Fact]
	public void CreateFloderCutsAtIndexAndNormalPathDropsLineBreaksAndTabsButKeepsSpaces ()
	{
		string root = TempDir ();
		string path = root + "/made/file.txt";
		// The substring from 0 to the last slash is root + "/made", so only that folder is made
		// and file.txt does not become a folder.
		FileHelper.Instance.CreateFloder (path, 0, path.LastIndexOf ('/'));
		Assert.True (Directory.Exists (root + "/made"));
		Assert.False (Directory.Exists (path));
		Assert.Equal ("a/b c/d e.txt", FileHelper.Instance.NormalPath ("a/\tb c/d e.txt\r\n"));
	}

	[Fact]
	public void CopyUnityToExternalFinishesAlsoWhenTheSourceIsMissing ()
	{
		string dir = TempDir ();
		int finished = 0;
		System.Collections.IEnumerator copy = FileHelper.Instance.CopyUnityToExternal (dir + "/missing.bin", dir + "/out.bin", () => finished++);
		// The coroutine is drained with MoveNext and no engine frames; the finish callback must
		// still run exactly once when the source file is missing.
		while (copy.MoveNext ()) {
		}
		Assert.Equal (1, finished);
		Assert.False (File.Exists (dir + "/out.bin"));
	}
}
