using System;
using System.IO;
using System.Linq;
using System.Reflection;

/// <summary>
/// The assembly reflection proxy that allows us to reflect the entry assembly,
/// notices that we use Assembly.ReflectionOnlyLoadFrom method, this is because
/// we don't want to load the original assembly (this is what we will reflect)
/// so we allow what is basically called a ReflectionOnly load.
/// </summary>
public class AssemblyReflectionProxy : MarshalByRefObject
{
    private string _assemblyPath;

    /// <summary>
    /// Loads the assembly using the Assembly.ReflectionOnlyLoad method.
    /// </summary>
    /// <param name="assemblyPath">The assembly path.</param>
    public void LoadAssembly(string assemblyPath)
    {
        // As a MarshalByRefObject it can be created in a separate AppDomain, so the
        // reflection-only loads stay in that domain.
        try
        {
            _assemblyPath = assemblyPath;
            // The path is kept even if loading fails, and Reflect relies on it, so this must be
            // called first.
            Assembly.ReflectionOnlyLoadFrom(assemblyPath);
        }
        catch (FileNotFoundException)
        {
            // When an assembly is loaded, the referenced assemblies within it
            // are suppose to be loaded as well.  But when using the ReflectionOnlyLoad method,
            // this doesn't seem to be the case.  If there is a missing assembly reference
            // don't display any messages just skip it.
        }
    }

    /// <summary>
    /// Reflects the entry assembly.
    /// </summary>
    /// <typeparam name="TResult">The result type.</typeparam>
    /// <param name="func">The function to invoke that reflects on the entry assembly.</param>
    /// <returns>
    /// The result from the reflection.
    /// </returns>
    public TResult Reflect<TResult>(Func<Assembly, TResult> func)
    {
        // Grab the info of our assemblies path.
        var directory = new FileInfo(_assemblyPath).Directory;

        // The handler captures the folder, so dependencies are looked up next to the reflected
        // assembly before the GAC.
        ResolveEventHandler resolveEventHandler =
            (s, e) => OnReflectionOnlyResolve(e, directory);

        // Only subscribe to this resolution event to when we reflect
        // we don't wanna do any crazy loading when we don't have to!
        AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += resolveEventHandler;

        // Here were actually reflecting the given assembly.
        var assembly = AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies()
            .FirstOrDefault(a => string.Equals(a.Location, Path.GetFullPath(_assemblyPath), StringComparison.OrdinalIgnoreCase));

        // Invoke the function, in other words - do the reflection.
        var result = func(assembly);

        // Our done reflecting, do not subscribe to this event
        // unless called again by any chance.
        AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= resolveEventHandler;

        // Work that func defers, such as a lazy sequence, runs after the handler is removed and
        // gets no folder lookup. Across AppDomains, TResult must be serializable or a
        // MarshalByRefObject.
        return result;
    }

    /// <summary>
    /// Called when the location of the current app domain tries to resolve
    /// an assemblies path that it can't resolve itself.
    /// </summary>
    /// <param name="args">The arguments.</param>
    /// <param name="directory">The directory.</param>
    /// <returns>
    ///     The assembly.
    /// </returns>
    private System.Reflection.Assembly OnReflectionOnlyResolve(ResolveEventArgs args, DirectoryInfo directory)
    {
        // First check to see if the given assembly can be found within our current app domain.
        var loadedAssembly = AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies()
            .FirstOrDefault(asm => string.Equals(asm.FullName, args.Name, StringComparison.OrdinalIgnoreCase));

        // If it waws found simply return, we don't need to go in any further.
        if (loadedAssembly != null)
            return loadedAssembly;

        // Create an assembly name from our arguments.
        var assemblyName = new AssemblyName(args.Name);

        // Combine our executing path with our assemblies path and it's assemblies name with a .dll extension.
        var dependentAssemblyFilename = Path.Combine(directory.FullName, assemblyName.Name + ".dll");

        // If we found our dependent assembly then load it with our reflection proxy.
        if (File.Exists(dependentAssemblyFilename))
            return Assembly.ReflectionOnlyLoadFrom(dependentAssemblyFilename);

        // Otherwise try to load our assembly from our GAC (could be a native c# namespace).
        return Assembly.ReflectionOnlyLoad(args.Name);
    }


}
