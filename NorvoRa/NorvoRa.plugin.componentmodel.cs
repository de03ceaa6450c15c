#pragma warning disable 1591
namespace NorvoRa {
}
#pragma warning restore 1591
