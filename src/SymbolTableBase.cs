using System.Collections.Generic;

// ReSharper disable once CheckNamespace
/// <summary>
/// The tables and queries of the symbol table; DeclarationSymbolTable adds the registration and
/// rewrite passes.
/// </summary>
internal abstract class SymbolTableBase
{
	/// <summary>
	/// The variables (locals, parameters, loop and catch variables) known in the open scopes.
	/// </summary>
	protected List<_g2412> AllowedParents { get; } = new List<_g2412>();

	/// <summary>
	/// The namespaces and types known by simple name.
	/// </summary>
	protected Dictionary<string, List<_g2412>> AllowedParentsByName { get; } = new Dictionary<string, List<_g2412>>();

	/// <summary>
	/// The namespaces and types known, keyed by the namespace (or "namespace.Outer") they are in.
	/// </summary>
	protected Dictionary<string, List<_g2412>> AllowedParentsByNamespace { get; } = new Dictionary<string, List<_g2412>>();

	/// <summary>
	/// The member declarations, keyed by the namespace (or "namespace.Type") they are in.
	/// </summary>
	protected Dictionary<string, List<DeclarationUC>> DeclarationsByType { get; } = new Dictionary<string, List<DeclarationUC>>();

	/// <summary>
	/// The member declarations other than locals, keyed by name.
	/// </summary>
	protected Dictionary<string, List<DeclarationUC>> DeclarationsByName { get; } = new Dictionary<string, List<DeclarationUC>>();

	/// <summary>
	/// The types of the folder, keyed by package and nesting path ("pkg.Outer.Inner").
	/// </summary>
	private readonly Dictionary<string, _g2407> typesByKey = new Dictionary<string, _g2407>();

	/// <summary>
	/// The field entries by owner key, rebuilt when the number of entries changes.
	/// </summary>
	private Dictionary<string, List<_g2412>> fieldsByOwner = new Dictionary<string, List<_g2412>>();

	private int fieldsIndexedCount = -1;

	/// <summary>
	/// Symbol information of the type being converted, or null outside a type (readable
	/// CurrentTypeInfo).
	/// </summary>
	public _g2407 _g1593 => typesByKey.TryGetValue(CurrentTypeKey, out _g2407 info) ? info : null;

	/// <summary>
	/// The key of the type being converted: its package and nesting path.
	/// </summary>
	internal static string CurrentTypeKey => Qualify(_g2347._g2348.Copyright_LorriVik_g1416, _g2347._g2348._g1398);

	/// <summary>
	/// Empties all the tables.
	/// </summary>
	protected void ResetTables()
	{
		AllowedParents.Clear();
		AllowedParentsByName.Clear();
		AllowedParentsByNamespace.Clear();
		DeclarationsByType.Clear();
		DeclarationsByName.Clear();
		typesByKey.Clear();
		fieldsIndexedCount = -1;
	}

	/// <summary>
	/// True when the name is already registered as a variable in an open scope.
	/// </summary>
	protected bool IsKnownName(string name)
	{
		return AllowedParents.Exists(allowedParent => allowedParent.Copyright_LorriVik_g576 == name);
	}

	/// <summary>
	/// The variable of that name in the open scopes, or null.
	/// </summary>
	internal _g2412 FindVariable(string name)
	{
		return AllowedParents.FindLast(allowedParent => allowedParent.Copyright_LorriVik_g576 == name);
	}

	/// <summary>
	/// Replaces the imported simple names on the line, using a map filled from the import lines:
	/// each key used as a name (not after '.') is replaced by its value.
	/// </summary>
	public void _g1117(ref string line, Dictionary<string, string> importMap)
	{
		foreach (KeyValuePair<string, string> import in importMap)
		{
			if (import.Key == import.Value)
				continue;
			List<int> uses = PositionHelper.FindUses(line, import.Key, null);
			for (int i = uses.Count - 1; i >= 0; i--)
				line = line.Remove(uses[i], import.Key.Length).Insert(uses[i], import.Value);
		}
	}

	/// <summary>
	/// Rewrites the symbol uses on the line that follow the "new T(...)" rewrite of _g1120: in a
	/// method, "Outer.this" becomes the outer instance and a nested type used by its simple name
	/// gets its nesting path ("Inner.X" gives "Outer.Inner.X"), since Python only knows a nested
	/// class through its outer class.
	/// </summary>
	public void _g1119(ref string line, bool isDeclaration)
	{
		_g2407 current = _g1593;
		if (current == null || !_g2347._g2348.InMethod)
			return;

		List<int> names = PositionHelper.FindUses(line, null, null);
		for (int i = names.Count - 1; i >= 0; i--)
		{
			int start = names[i];
			string name = PositionHelper.IdentifierAt(line, start);
			int after = PositionHelper.SkipSpaces(line, start + name.Length);
			_g2407 type = FindType(name, current);
			if (type == null)
				continue;
			if (after + 5 <= line.Length && string.CompareOrdinal(line, after, ".this", 0, 5) == 0 && !PositionHelper.IsIdentifierPart(line, after + 5))
			{
				string outerInstance = OuterInstanceFor(type);
				if (outerInstance != null)
					line = line.Remove(start, after + 5 - start).Insert(start, outerInstance);
			}
			else if (type.Outer != null && (after >= line.Length || line[after] != '('))
			{
				line = line.Remove(start, name.Length).Insert(start, type.Path);
			}
		}
	}

	/// <summary>
	/// Rewrites "new T(...)" for known types in a method: a nested type gets its nesting path and an
	/// inner class gets the outer instance as its first argument.
	/// </summary>
	public void _g1120(ref string line, bool isDeclaration)
	{
		_g2407 current = _g1593;
		if (current == null || !_g2347._g2348.InMethod)
			return;

		List<int> newKeywords = PositionHelper.FindUses(line, "new", null);
		for (int i = newKeywords.Count - 1; i >= 0; i--)
		{
			int nameStart = PositionHelper.SkipSpaces(line, newKeywords[i] + 3);
			string name = PositionHelper.QualifiedNameAt(line, nameStart);
			_g2407 type = name.Length > 0 ? FindType(name, current) : null;
			if (type == null)
				continue;
			int index = PositionHelper.SkipSpaces(line, nameStart + name.Length);
			if (index < line.Length && line[index] == '<')
				index = PositionHelper.SkipSpaces(line, Copyright_LorriVik_g261.Copyright_LorriVik_g291(line, index) + 1);
			string outerInstance = type._g1452 ? OuterInstanceFor(type.Outer) : null;
			if (outerInstance != null && index > nameStart && index < line.Length && line[index] == '(')
			{
				int next = PositionHelper.SkipSpaces(line, index + 1);
				bool hasArguments = next < line.Length && line[next] != ')';
				line = line.Insert(index + 1, outerInstance + (hasArguments ? ", " : ""));
			}
			if (type.Outer != null && name.IndexOf('.') == -1)
				line = line.Remove(nameStart, name.Length).Insert(nameStart, type.Path);
		}
	}

	/// <summary>
	/// True when the import should name the containing package instead of the member: the import
	/// names a member of a known type.
	/// </summary>
	public bool _g1123(string qualifiedImport)
	{
		int lastDot = qualifiedImport.LastIndexOf('.');
		return lastDot > 0 && typesByKey.ContainsKey(qualifiedImport.Substring(0, lastDot));
	}

	/// <summary>
	/// Looks up the symbol information of a type name (simple, nested or qualified) as seen from the
	/// type being converted, or null when it is unknown (readable FindSymbol).
	/// </summary>
	public _g2407 _g1594(string name, int level = 0)
	{
		return FindType(name, _g1593);
	}

	/// <summary>
	/// Looks up the symbol information of a qualified name, or of a name as _g1594 finds it; null
	/// when it is unknown (readable FindQualifiedSymbol).
	/// </summary>
	public _g2407 _g1595(string name, int level = 0)
	{
		return typesByKey.TryGetValue(name, out _g2407 info) ? info : _g1594(name, level);
	}

	/// <summary>
	/// Records a class: creates its symbol information when it is new, and stores the number of
	/// type parameters and the base-type descriptors. A name given as package and simple name
	/// while a type is open is a type nested in it.
	/// </summary>
	public void _g1602(string qualifiedClassName, int typeParameterCount, HashSet<_g593> baseTypes)
	{
		string key = qualifiedClassName;
		string simpleName = key.Substring(key.LastIndexOf('.') + 1);
		_g2407 current = _g1593;
		if (current != null && key == Qualify(_g2347._g2348.Copyright_LorriVik_g1416, simpleName))
			key = current.Key + "." + simpleName;
		if (!typesByKey.TryGetValue(key, out _g2407 info))
		{
			info = new _g2407(key);
			typesByKey.Add(key, info);
			info.Outer = key.IndexOf('.') > -1 ? TypeByKey(key.Substring(0, key.LastIndexOf('.'))) : null;
			if (info.Outer != null)
				info.Outer.NestedTypes[simpleName] = info;
		}
		info.TypeParameterCount = typeParameterCount;
		if (baseTypes != null)
			info.BaseTypes.UnionWith(baseTypes);
	}

	/// <summary>
	/// Gives the outer or base type descriptor of the type typeKey in the package, or null.
	/// </summary>
	public _g593 _g1607(string packageName, string typeKey)
	{
		if (typesByKey.TryGetValue(Qualify(packageName, typeKey), out _g2407 info))
		{
			foreach (_g593 baseType in info.BaseTypes)
				return baseType;
		}
		return null;
	}

	/// <summary>
	/// True when the name is a known enum type.
	/// </summary>
	public bool _g1608(string typeName)
	{
		_g2407 info = _g1594(typeName);
		return info != null && info.Kind == _g342.EnumType;
	}

	/// <summary>
	/// True when the method being converted must be renamed; gives the new name.
	/// </summary>
	public bool _g1628(out string newName)
	{
		return _g1628(out newName, out _);
	}

	/// <summary>
	/// True when the method being converted is renamed (see MethodRename) or a kind was recorded
	/// for it; gives the new name (else the name kept) and the kind.
	/// </summary>
	public bool _g1628(out string newName, out _g2364 kind)
	{
		string methodName = _g2347._g2348.MethodName;
		string renamed = _g2347._g2348.InConstructor ? null : MethodRename(_g1593, methodName);
		bool hasKind = TryGetMember(methodName, out newName, out kind);
		if (renamed != null)
			newName = renamed;
		return hasKind || renamed != null;
	}

	/// <summary>
	/// The number of methods with this name in the type being converted (overload count).
	/// </summary>
	public int Copyright_LorriVik_g1631(string methodName)
	{
		_g2407 info = _g1593;
		return info == null ? 0 : info.Declarations.FindAll(declaration => declaration.Info.IsCallable && !declaration.IsConstructor && declaration.Info.Name == methodName).Count;
	}

	/// <summary>
	/// Drops the variables registered at block depth depth or deeper, when their scope closes.
	/// </summary>
	public void _g647(int depth)
	{
		PositionHelper.Shift(depth, AllowedParents);
		AllowedParents.RemoveAll(allowedParent => allowedParent.Position == -1);
	}

	/// <summary>
	/// True when a kind was recorded for the member, which RegisterTypeKind never does: gives its
	/// name (Java names are kept) and the kind None, and answers false.
	/// </summary>
	public bool TryGetMember(string name, out string newName, out _g2364 kind)
	{
		newName = name;
		kind = _g2364.None;
		return false;
	}

	/// <summary>
	/// Enters a type declaration (called by the context, after the type is pushed): records the
	/// type under its key with its kind and modifiers.
	/// </summary>
	internal void EnterType(string key, _g342 kind, bool isStatic, int typeParameterCount, HashSet<_g593> baseTypes)
	{
		_g1602(key, typeParameterCount, baseTypes);
		_g2407 info = typesByKey[key];
		info.Kind = kind;
		info.IsStatic = isStatic;
		// A non-static class nested in a class or enum holds an instance of its outer type.
		info._g1452 = info.Outer != null && !isStatic && kind == _g342.ClassType && info.Outer.Kind != _g342.InterfaceType;
	}

	/// <summary>
	/// The symbol information under a type key, or null.
	/// </summary>
	internal _g2407 TypeByKey(string key)
	{
		return typesByKey.TryGetValue(key, out _g2407 info) ? info : null;
	}

	/// <summary>
	/// The fields (entries made by AddDeclaredType) declared in the type.
	/// </summary>
	internal List<_g2412> FieldsOf(_g2407 type)
	{
		int count = 0;
		foreach (List<_g2412> entries in AllowedParentsByNamespace.Values)
			count += entries.Count;
		if (count != fieldsIndexedCount)
		{
			fieldsByOwner = new Dictionary<string, List<_g2412>>();
			foreach (List<_g2412> entries in AllowedParentsByNamespace.Values)
			{
				foreach (_g2412 entry in entries)
				{
					if (!fieldsByOwner.TryGetValue(entry.OwnerKey, out List<_g2412> fields))
						fieldsByOwner.Add(entry.OwnerKey, fields = new List<_g2412>());
					fields.Add(entry);
				}
			}
			fieldsIndexedCount = count;
		}
		return fieldsByOwner.TryGetValue(type.Key, out List<_g2412> found) ? found : new List<_g2412>();
	}

	/// <summary>
	/// Rewrites the uses of a member of the type being converted (or of a base or outer type) in a
	/// method: an instance member gets "self." (or the outer instance), a static one its class path.
	/// A field is left alone where a local or parameter of the same name shadows it.
	/// </summary>
	internal void ReplaceMemberUses(ref string text, string name, bool isCall, _g2244 context)
	{
		if (context == null || !context._g2255 || text.IndexOf(name, System.StringComparison.Ordinal) == -1 || (!isCall && IsKnownName(name)))
			return;
		string qualifier = MemberQualifier(name, isCall, out _g2407 owner);
		if (qualifier == null)
			return;
		string newName = (isCall ? MethodRename(owner, name) : null) ?? name;
		List<int> uses = PositionHelper.FindUses(text, name, isCall);
		for (int i = uses.Count - 1; i >= 0; i--)
			text = text.Remove(uses[i], name.Length).Insert(uses[i], qualifier + "." + newName);
	}

	/// <summary>
	/// Renames the call "receiver.name(" whose name starts at index when the receiver's type (the
	/// current type for "this", or a known variable's, field's or type's) renames the method; true
	/// when the text was changed.
	/// </summary>
	internal bool RenameMethodAccess(ref string text, string name, int index)
	{
		if (string.CompareOrdinal(text, index, name, 0, name.Length) != 0 || PositionHelper.IsIdentifierPart(text, index + name.Length))
			return false;
		int after = PositionHelper.SkipSpaces(text, index + name.Length);
		string receiver = _g1173._g1184(text, index);
		if (after >= text.Length || text[after] != '(' || receiver.Length == 0)
			return false;
		_g2407 type;
		if (receiver == _g662._g709 || receiver == "self")
			type = _g1593;
		else if (_g1949.Copyright_LorriVik_g1611(receiver, out string typeName, out _, out string arraySuffix, false, false))
			type = arraySuffix.Length == 0 ? _g1594(typeName) : null;
		else
			type = _g1594(receiver);
		string renamed = MethodRename(type, name);
		if (renamed == null)
			return false;
		text = text.Remove(index, name.Length).Insert(index, renamed);
		return true;
	}

	/// <summary>
	/// The Python name of the method name of type when a field of the same name is visible in the
	/// type (a Python instance attribute would hide the method): name + "_"; null otherwise, and
	/// when a method of that name has a parameter of that name too (the header rewrite would
	/// rename the parameter with it).
	/// </summary>
	internal string MethodRename(_g2407 type, string name)
	{
		if (type == null || name.Length == 0 || FindMemberOwner(type, name, false, 0, out _) == null)
			return null;
		bool isMethod = false;
		foreach (_g2407 member in Hierarchy(type, 0))
		{
			foreach (DeclarationUC declaration in member.Declarations)
			{
				if (declaration.Info.Name != name || !declaration.Info.IsCallable || declaration.IsConstructor)
					continue;
				if (declaration.Parameters != null && declaration.Parameters.Exists(parameter => parameter.Name == name))
					return null;
				isMethod = true;
			}
		}
		return isMethod ? name + "_" : null;
	}

	/// <summary>
	/// The qualifier a use of the member name needs in the type being converted, or null when no
	/// type in scope declares it: a type and its bases are searched before its outer types; owner
	/// gets the declaring type.
	/// </summary>
	internal string MemberQualifier(string name, bool isCall, out _g2407 owner)
	{
		bool instanceReachable = true;
		int hops = 0;
		for (_g2407 type = _g1593; type != null; type = type.Outer, hops++)
		{
			owner = FindMemberOwner(type, name, isCall, 0, out bool isStatic);
			if (owner != null)
			{
				if (isStatic)
					return owner.Path;
				return instanceReachable ? OuterChain(hops) : null;
			}
			instanceReachable = instanceReachable && type._g1452;
		}
		owner = null;
		return null;
	}

	/// <summary>
	/// The expression for the instance of type target seen from the type being converted: "self"
	/// in target itself, else the chain of outer instances; null when there is none.
	/// </summary>
	internal string OuterInstanceFor(_g2407 target)
	{
		int hops = 0;
		for (_g2407 type = _g1593; type != null; type = type.Outer, hops++)
		{
			if (type == target || DerivesFrom(type, target, 0))
				return OuterChain(hops);
			if (!type._g1452)
				return null;
		}
		return null;
	}

	/// <summary>
	/// The top-level type of the folder that the simple name means in the file being converted,
	/// as Java finds it: a single-type import ("pkg.Type"), the file's package, then a wildcard
	/// import ("pkg.*"); null when there is none.
	/// </summary>
	internal _g2407 ImportedType(string name, List<string> imports)
	{
		List<string> keys = imports.FindAll(import => import.EndsWith("." + name, System.StringComparison.Ordinal));
		keys.Add(Qualify(_g2347._g2348.Copyright_LorriVik_g1416, name));
		keys.AddRange(imports.FindAll(import => import.EndsWith(".*", System.StringComparison.Ordinal)).ConvertAll(import => import.Replace("*", name)));
		foreach (string key in keys)
		{
			if (TypeByKey(key) is _g2407 type && type.Outer == null && !string.IsNullOrEmpty(type.Module))
				return type;
		}
		return null;
	}

	/// <summary>
	/// The packages whose members the type being converted may use unqualified: its own, and
	/// those of the bases of it and of its outer types.
	/// </summary>
	internal List<string> MemberPackages()
	{
		List<string> packages = new List<string> { _g2347._g2348.Copyright_LorriVik_g1416 };
		for (_g2407 outer = _g1593; outer != null; outer = outer.Outer)
		{
			foreach (_g2407 type in Hierarchy(outer, 0))
			{
				string packageName = type.Key.Substring(0, System.Math.Max(type.Key.Length - type.Path.Length - 1, 0));
				if (!packages.Contains(packageName))
					packages.Add(packageName);
			}
		}
		return packages;
	}

	/// <summary>
	/// True when a top-level type of the folder is in the package.
	/// </summary>
	internal bool IsFolderPackage(string packageName)
	{
		foreach (_g2407 type in typesByKey.Values)
		{
			if (type.Outer == null && type.Key == Qualify(packageName, type.Name))
				return true;
		}
		return false;
	}

	/// <summary>
	/// True when the type being converted extends a class of the folder.
	/// </summary>
	internal bool ExtendsFolderClass => _g1593 is _g2407 current && BaseNamesOf(current).Exists(name => FindType(name, current.Outer ?? current) is _g2407 baseType && baseType != current && baseType.Kind == _g342.ClassType);

	/// <summary>
	/// Finds a type by simple, nested or qualified name as seen from the type from: its nested
	/// types and those of its outer types, then the types of the package, then any type.
	/// </summary>
	internal _g2407 FindType(string name, _g2407 from)
	{
		name = DeclarationParser.StripGenericArguments(name).Trim();
		if (name.Length == 0)
			return null;
		if (name.IndexOf('.') > -1)
		{
			string packageName = _g2347._g2348.Copyright_LorriVik_g1416;
			_g2407 qualified = TypeByKey(name) ?? TypeByKey(Qualify(packageName, name));
			if (qualified != null)
				return qualified;
			if (packageName.Length > 0 && name.StartsWith(packageName + ".", System.StringComparison.Ordinal))
				return FindType(name.Substring(packageName.Length + 1), from);
			_g2407 first = FindType(name.Substring(0, name.IndexOf('.')), from);
			foreach (string part in name.Substring(name.IndexOf('.') + 1).Split('.'))
			{
				if (first == null || !first.NestedTypes.TryGetValue(part, out first))
					return null;
			}
			return first;
		}
		for (_g2407 type = from; type != null; type = type.Outer)
		{
			if (type.Name == name)
				return type;
			if (type.NestedTypes.TryGetValue(name, out _g2407 nested))
				return nested;
		}
		_g2407 inPackage = TypeByKey(Qualify(_g2347._g2348.Copyright_LorriVik_g1416, name));
		if (inPackage != null)
			return inPackage;
		foreach (_g2407 info in typesByKey.Values)
		{
			if (info.Name == name && info.Outer == null)
				return info;
		}
		return null;
	}

	/// <summary>
	/// "self" for 0 hops, else the outer instance (the constructor's parameter inside a
	/// constructor, the field elsewhere) followed by one more outer instance per further hop.
	/// </summary>
	private static string OuterChain(int hops)
	{
		if (hops == 0)
			return "self";
		string chain = _g2347._g2348.InConstructor ? _g980._g984 : "self." + _g980._g984;
		for (int i = 1; i < hops; i++)
			chain += "." + _g980._g984;
		return chain;
	}

	/// <summary>
	/// The type (type itself or one of its bases) that declares the member, or null.
	/// </summary>
	private _g2407 FindMemberOwner(_g2407 type, string name, bool isCall, int depth, out bool isStatic)
	{
		isStatic = false;
		foreach (DeclarationUC declaration in type.Declarations)
		{
			if (declaration.Info.Name == name && declaration.Info.IsCallable == isCall && !declaration.IsConstructor)
			{
				isStatic = declaration.IsStatic || type.Kind == _g342.InterfaceType && !isCall;
				return type;
			}
		}
		if (!isCall)
		{
			foreach (_g2412 field in FieldsOf(type))
			{
				if (field.Copyright_LorriVik_g576 == name)
				{
					isStatic = field.IsStatic || type.Kind == _g342.InterfaceType;
					return type;
				}
			}
		}
		if (depth < 20)
		{
			foreach (string baseTypeName in BaseNamesOf(type))
			{
				_g2407 baseType = FindType(baseTypeName, type.Outer ?? type);
				_g2407 owner = baseType == null || baseType == type ? null : FindMemberOwner(baseType, name, isCall, depth + 1, out isStatic);
				if (owner != null)
					return owner;
			}
		}
		return null;
	}

	/// <summary>
	/// True when type has target among its bases, directly or further up.
	/// </summary>
	private bool DerivesFrom(_g2407 type, _g2407 target, int depth)
	{
		if (depth > 20)
			return false;
		foreach (string baseTypeName in BaseNamesOf(type))
		{
			_g2407 baseType = FindType(baseTypeName, type.Outer ?? type);
			if (baseType != null && baseType != type && (baseType == target || DerivesFrom(baseType, target, depth + 1)))
				return true;
		}
		return false;
	}

	/// <summary>
	/// The type and its bases, further up too.
	/// </summary>
	private List<_g2407> Hierarchy(_g2407 type, int depth)
	{
		List<_g2407> types = new List<_g2407> { type };
		foreach (string baseTypeName in BaseNamesOf(type))
		{
			_g2407 baseType = FindType(baseTypeName, type.Outer ?? type);
			if (baseType != null && baseType != type && depth < 20)
				types.AddRange(Hierarchy(baseType, depth + 1));
		}
		return types;
	}

	/// <summary>
	/// The names of the base types: those of the class header and those of the base-type
	/// descriptors.
	/// </summary>
	private static List<string> BaseNamesOf(_g2407 type)
	{
		List<string> names = new List<string>(type.BaseTypeNames);
		foreach (_g593 baseType in type.BaseTypes)
			names.Add(baseType.Copyright_LorriVik_g596);
		return names;
	}

	/// <summary>
	/// "package.name", or name when there is no package.
	/// </summary>
	internal static string Qualify(string packageName, string name)
	{
		return packageName.Length == 0 ? name : name.Length == 0 ? packageName : packageName + "." + name;
	}
} //End of class SymbolTableBase
