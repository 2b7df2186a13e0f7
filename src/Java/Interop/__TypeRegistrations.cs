using System;

namespace Java.Interop {

	/// <summary>
	/// Register .NET types to acceptable Java names for the <see cref="TypeManager" />.
	/// </summary>
	class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			// Both arrays are empty, so this call registers no package mappings.
			TypeManager.RegisterPackages(
					new string[]{},
					new Converter <string, Type>[]{}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type != null)
				return Type.GetType (type);
			return null;
		}
	}
}
