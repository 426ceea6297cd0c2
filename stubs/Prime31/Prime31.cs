// Stand-in for the Prime31 plug-ins: only the namespace, for the scripts' `using Prime31;`.
namespace Prime31 { }
