// Stand-in for the SimpleJSON library: an empty namespace, since src/ only names it in a using.
namespace SimpleJSON { }
