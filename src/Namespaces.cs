// Namespaces of the game's own that some files import but that hold none of its types.
namespace Rms { }
namespace Quest { }
namespace Localize { }
namespace InstanceManager { }
namespace Katok { }
