// Namespaces named by a using; within one assembly an empty declaration makes them exist.
namespace DataAccess { }
namespace SimpleFramework { }
namespace GameTypeEnumRegistration { }
