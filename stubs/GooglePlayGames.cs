// Stand-in for the Google Play Games sign-in plug-in: the scripts import these namespaces and use
// none of their types.
namespace GooglePlayGames { }
namespace GooglePlayGames.BasicApi { }
