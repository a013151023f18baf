using UnityEngine;
namespace rpc {}
