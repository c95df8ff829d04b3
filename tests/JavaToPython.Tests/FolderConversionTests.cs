using Xunit;

public class FolderConversionTests
{
	[Fact]
	public void LibraryEntryIsCreated()
	{
		var converter = new FolderConverter(new string[0], "in", "out");
		Assert.Equal(0, converter.FileCount);
	}
}
