/*
 * Two read modes: cache or network, or network only.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi  {
  public enum DataSource {
    ReadCacheOrNetwork,
    ReadNetworkOnly
  }
}
