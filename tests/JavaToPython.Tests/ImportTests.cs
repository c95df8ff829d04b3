/*
 * Converts four files in two packages that use each other, including a subclass across packages
 * and a wildcard import, then runs com.farm.Main under python3.
 */
using Xunit;

/// <summary>
/// Imports between converted files, end to end: the converted folder runs under python3.
/// </summary>
public class ImportTests
{
	[Fact]
	public void FilesUsingEachOtherAndAnotherPackageRunInPython()
	{
		string target = Conversion.Convert(
			("com/zoo/Keeper.java", "package com.zoo;\npublic class Keeper {\n    private String name;\n"
				+ "    public Keeper(String name) {\n        this.name = name;\n    }\n"
				+ "    public Cage build() {\n        return new Cage().assign(this);\n    }\n"
				+ "    public String getName() {\n        return name;\n    }\n}\n"),
			("com/zoo/Cage.java", "package com.zoo;\npublic class Cage {\n    protected int size = 1;\n    private Keeper keeper;\n"
				+ "    public Cage() {\n        synchronized (this) {\n            size = size + 1;\n        }\n    }\n"
				+ "    public Cage assign(Keeper keeper) {\n        this.keeper = keeper;\n        return this;\n    }\n"
				+ "    public String owner() {\n        return keeper.getName() + \"/\" + size;\n    }\n"
				+ "    public static Cage of(String name) {\n        return new Keeper(name).build();\n    }\n}\n"),
			("com/farm/Barn.java", "package com.farm;\nimport com.zoo.Cage;\npublic class Barn extends Cage {\n    private int cows = 3;\n"
				+ "    public Barn() {\n        cows += size;\n    }\n"
				+ "    public String report() {\n        return owner() + \"/\" + cows;\n    }\n}\n"),
			("com/farm/Main.java", "package com.farm;\nimport com.zoo.*;\npublic class Main {\n"
				+ "    public static void main(String[] args) {\n        System.out.println(Cage.of(\"bob\").owner());\n"
				+ "        Barn barn = new Barn();\n        barn.assign(new Keeper(\"ann\"));\n"
				+ "        System.out.println(barn.report());\n    }\n}\n"));

		// Barn.py must open with the import of its base class from the other package. Cage's
		// constructor raises size from 1 to 2, so Cage.of("bob") gives "bob/2". In new Barn(),
		// cows goes from 3 to 3 + 2 = 5, so report() gives "ann/2/5".
		Assert.StartsWith("from com.zoo.Cage import Cage", File.ReadAllText(Path.Combine(target, "com", "farm", "Barn.py")));
		// Cage's initialiser and synchronized block run before Barn's initialiser and body.
		Assert.Equal("bob/2\nann/2/5\n", Conversion.RunMain(target, "com.farm.Main"));
	}
}
