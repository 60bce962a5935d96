// Stands in for the SDK namespaces the game imports but takes no type from (a namespace exists only with a type in it).
namespace Katok { internal static class Marker { } }
namespace kakao { internal static class Marker { } }
namespace Jsonic { internal static class Marker { } }
namespace P31 { internal static class Marker { } }
namespace P31RestKit { internal static class Marker { } }
namespace Foundation.Benchmark { internal static class Marker { } }
namespace PathologicalGames { internal static class Marker { } }
