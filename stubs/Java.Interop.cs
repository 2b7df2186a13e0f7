// Stand-in for Java.Interop as the Android runtime ships it: a bound class's members, reached
// through the stand-in VM in Vm.cs, and the TypeManager's package mappings.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Jvm;

namespace Java.Interop {

	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue {

		/// <summary>
		/// Only four of Java.Interop's overlapping fields are present; the boolean, byte, char,
		/// short and double members are absent here.
		/// </summary>
		[FieldOffset (0)] internal IntPtr l;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal float f;

		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
	}

	// The arguments that the binding hands a call: its JniArgumentValue*, or null (also where the
	// call stands outside an unsafe context) for none.
	public sealed unsafe class JniArguments {

		readonly JniArgumentValue* values;

		JniArguments (JniArgumentValue* values)
		{
			this.values = values;
		}

		public static implicit operator JniArguments (JniArgumentValue* values)
		{
			return new JniArguments (values);
		}

		public static implicit operator JniArgumentValue* (JniArguments arguments)
		{
			return arguments == null ? null : arguments.values;
		}
	}

	public struct JniObjectReference {

		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	public sealed class JniType {

		public JniType (string classname)
		{
			PeerReference = new JniObjectReference (global::Android.Runtime.JNIEnv.FindClass (classname));
		}

		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers {

		internal readonly Type javaType;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			javaType = Vm.TypeOf (jniPeerTypeName);
			JniPeerType = new JniType (jniPeerTypeName);
			ManagedPeerType = managedPeerType;
			StaticFields = new JniStaticFields (this);
			InstanceMethods = new JniInstanceMethods (this);
		}

		public JniType JniPeerType { get; }
		public Type ManagedPeerType { get; }
		public JniStaticFields StaticFields { get; }
		public JniInstanceMethods InstanceMethods { get; }
	}

	public sealed class JniStaticFields {

		readonly JniPeerMembers members;

		internal JniStaticFields (JniPeerMembers members)
		{
			this.members = members;
		}

		// The key is "NAME.signature".
		public JniObjectReference GetObjectValue (string encodedMember)
		{
			foreach (var field in members.javaType.GetFields ())
				if (field.IsStatic && field.Name + "." + Vm.Signature (field.FieldType) == encodedMember)
					return new JniObjectReference (Vm.Ref (field.GetValue (null)));
			throw new MissingFieldException (Vm.JniName (members.javaType), encodedMember);
		}
	}

	public sealed unsafe class JniInstanceMethods {

		readonly JniPeerMembers members;

		internal JniInstanceMethods (JniPeerMembers members)
		{
			this.members = members;
		}

		public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArguments parameters)
		{
			// declaringType is ignored, so the Java object is always of this class's own Java
			// type. Java.Interop instead allocates an object of the subclass's generated Java type
			// when declaringType differs from ManagedPeerType.
			return new JniObjectReference (Vm.Ref (Vm.Run (null, Vm.Find (members.javaType, "<init>." + constructorSignature), parameters)));
		}

		// StartCreateInstance has built the Java object already.
		public void FinishCreateInstance (string constructorSignature, global::Java.Lang.Object self, JniArguments parameters)
		{
		}

		object InvokeAbstract (string encodedMember, global::Java.Lang.Object self, JniArguments parameters)
		{
			return Vm.JavaCall (self.Handle, encodedMember, parameters);
		}

		// From a managed subclass the Java method itself runs, so that base calls in an override do not loop.
		object InvokeVirtual (string encodedMember, global::Java.Lang.Object self, JniArguments parameters)
		{
			if (self.GetType () == members.ManagedPeerType)
				return InvokeAbstract (encodedMember, self, parameters);
			return Vm.Run (Vm.Deref (self.Handle), Vm.Find (members.javaType, encodedMember), parameters);
		}

		public int InvokeAbstractInt32Method (string encodedMember, global::Java.Lang.Object self, JniArguments parameters)
		{
			return (int) InvokeAbstract (encodedMember, self, parameters);
		}

		public long InvokeAbstractInt64Method (string encodedMember, global::Java.Lang.Object self, JniArguments parameters)
		{
			return (long) InvokeAbstract (encodedMember, self, parameters);
		}

		public float InvokeAbstractSingleMethod (string encodedMember, global::Java.Lang.Object self, JniArguments parameters)
		{
			return (float) InvokeAbstract (encodedMember, self, parameters);
		}

		public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, global::Java.Lang.Object self, JniArguments parameters)
		{
			return new JniObjectReference (Vm.Ref (InvokeAbstract (encodedMember, self, parameters)));
		}

		public long InvokeVirtualInt64Method (string encodedMember, global::Java.Lang.Object self, JniArguments parameters)
		{
			return (long) InvokeVirtual (encodedMember, self, parameters);
		}

		public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, global::Java.Lang.Object self, JniArguments parameters)
		{
			return new JniObjectReference (Vm.Ref (InvokeVirtual (encodedMember, self, parameters)));
		}
	}

	public static class TypeManager {

		static readonly Dictionary<string, Converter<string, Type>> packageLookup = new Dictionary<string, Converter<string, Type>> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			for (int i = 0; i < packages.Length; i++)
				packageLookup [packages [i]] = lookups [i];
		}

		// Each mapping reads "java/name:Managed.Type, Assembly".
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (var mapping in mappings)
				if (mapping.StartsWith (javaType + ":"))
					return mapping.Substring (javaType.Length + 1);
			return null;
		}
	}
}
