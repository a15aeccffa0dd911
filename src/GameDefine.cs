/// <summary>
/// PlayerInfo2 opens this namespace; it uses nothing from it.
/// </summary>
namespace GameDefine
{
}
