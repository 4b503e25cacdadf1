// Stand-in for outside libraries that the game only imports and never calls (no served package
// holds them): the xLua runtime, the Spine runtime, FingerGestures, ArabicSupport and
// Google.ProtocolBuffers. Their namespaces are declared empty so that the using directives resolve.
namespace XLua { }
namespace Spine { }
namespace FingerGestures { }
namespace ArabicSupport { }
namespace Google.ProtocolBuffers { }
