/*
 * Loads types, methods, instances and embedded resources by name at run time. Most entries take
 * one reference string of the form "name@assembly", which SplitAssemblyAndResorce cuts at the
 * first '@' into the assembly, loaded through Assembly.Load, and the class, method or resource
 * name inside it. The other entries take the parts already split. Nothing is cached here; each
 * call goes back to Assembly.Load.
 */
using System;
using System.IO;
using System.Reflection;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	public static class AssemblyUtils
	{
		/// <summary>
		/// Returns First = assembly and Second = name: "My.Ns.Tool@MyLib" gives ("MyLib",
		/// "My.Ns.Tool"). Any later '@' stays in the assembly part.
		/// </summary>
		private static Pair<string, string> SplitAssemblyAndResorce(string classReferenceString)
		{
			int customSeparatorPos = classReferenceString.IndexOf("@");

			if (customSeparatorPos == -1)
				throw new InvalidOperationException("Invalid argument");

			string assemblyName = classReferenceString.Substring(customSeparatorPos + 1);

			string className = classReferenceString.Substring(0, customSeparatorPos);

			return new Pair<string, string>(assemblyName, className);
		}

        public static Type ResolveClassReference(string assemblyName, string className)
        {
            Assembly assembly = Assembly.Load(assemblyName);

            // GetType returns null when the class is not in the assembly.
            return assembly.GetType(className);
        }

		public static MethodInfo ResolveMethodReference(string methodReferenceString)
		{
			Pair<string, string> classNmsp = SplitAssemblyAndResorce(methodReferenceString);
			string assemblyName = classNmsp.First;
			string resourceName = classNmsp.Second;
			MethodInfo result = null;
			// The last dot splits the class from the method: "My.Ns.Tool.Run@MyLib" loads MyLib,
			// then type "My.Ns.Tool" and method "Run". A name without a dot throws
			// InvalidOperationException.
			if (resourceName.LastIndexOf(".") != -1)
			{
				string className = resourceName.Substring(0, resourceName.LastIndexOf("."));
				string methodName = resourceName.Substring(resourceName.LastIndexOf(".") + 1);
				result = ResolveMethodReference(assemblyName, className, methodName);
			}
			else
				throw new InvalidOperationException("Invalid method reference");
			return result;
		}

		public static MethodInfo ResolveMethodReference(string assemblyName, string className, string methodName)
		{
			Assembly assembly = Assembly.Load(assemblyName);
			Type classType = assembly.GetType(className);
			// Only public methods are found. A missing class leaves classType null and this line
			// throws NullReferenceException; overloads of the name make GetMethod throw
			// AmbiguousMatchException.
			return classType.GetMethod(methodName);
		}

		public static string ReadResourceFromAssembly(string expectedFileResource, Assembly resourceAssembly)
		{
			string result;
			// A missing resource gives a null stream, which the StreamReader constructor rejects
			// with ArgumentNullException.
			using (Stream stream = resourceAssembly.GetManifestResourceStream(expectedFileResource))
			{
				using (StreamReader resourceStream = new StreamReader(stream))
				{
                    result = resourceStream.ReadToEnd();
				}
			}
			return result;
		}

		public static T CreateInstance<T>(string classReferenceString)
		{
			Pair<string, string> classNmsp = SplitAssemblyAndResorce(classReferenceString);
			string assemblyName = classNmsp.First;
			string className = classNmsp.Second;
			Assembly referencedClassAssembly = Assembly.Load(assemblyName);
			// Assembly.CreateInstance uses the public parameterless constructor and returns null
			// for an unknown class name; the cast then throws only when T is a value type.
			return (T)referencedClassAssembly.CreateInstance(className);
		}

		public static Type GetType(string classReferenceString)
		{
			Pair<string, string> classNmsp = SplitAssemblyAndResorce(classReferenceString);
			string assemblyName = classNmsp.First;
			string className = classNmsp.Second;
			Assembly referencedClassAssembly = Assembly.Load(assemblyName);
			return referencedClassAssembly.GetType(className);
		}

		public static T CreateInstanceFromType<T>(Type type)
		{
			// Needs a public parameterless constructor; without one, GetConstructor returns null
			// and the Invoke call throws NullReferenceException.
			return (T)type.GetConstructor(new Type[] { }).Invoke(new Object[] { });
		}

		public static string GetResourceStreamContent(string resourceReference)
		{
			string retVal = null;
			// The stream and the reader are both disposed here; a missing resource fails the same
			// way as in ReadResourceFromAssembly.
			using (Stream stream = GetResourceStream(resourceReference))
			{
				using (StreamReader sr = new StreamReader(stream))
				{
					retVal = sr.ReadToEnd();
				}
			}
			return retVal;
		}

		public static Stream GetResourceStream(string resourceReference)
		{
			Pair<string, string> classNmsp = SplitAssemblyAndResorce(resourceReference);
			string assemblyName = classNmsp.First;
			string resourcePath = classNmsp.Second;
			Assembly referencedClassAssembly = Assembly.Load(assemblyName);
			// The caller owns the returned stream and must dispose it; it is null when the
			// resource path is not in the assembly.
			return referencedClassAssembly.GetManifestResourceStream(resourcePath);
		}
	}
}
