/*
 * Holds the host lists used as default cluster entry points for each environment, plus small
 * serializable records for cluster nodes and nickname checks. GetDefaultIps reads the static
 * LighthouseNodes map and throws when an environment is not mapped. A ClusterInfo instance carries
 * a node list and a profile id, and NodeInfo describes one node's host, profile and status.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MeldaRa
{
  [System.Serializable]
  public class ClusterInfo
  {
    /// <summary>
    /// Public and mutable, so entries added or changed at run time affect every later GetDefaultIps
    /// call.
    /// </summary>
    public static Dictionary< AppEnv, List<string>> LighthouseNodes = new Dictionary<AppEnv, List<string>>()
    {
      {AppEnv.Development, new List<string>() {"localhost"}},
      {AppEnv.Staging, new List<string>() {"game.staging-host.example"}},
      {AppEnv.Production, new List<string>() {"game-node-1.prod-host.example", "game-node-2.prod-host.example", "game-node-3.prod-host.example"}}
    };

    /// <summary>
    /// Returns the list stored in the map, not a copy, so a caller that edits it changes the shared
    /// defaults.
    /// </summary>
    public static List<string> GetDefaultIps(AppEnv appEnv)
    {
      if (!LighthouseNodes.ContainsKey(appEnv))
      {
        throw new ApplicationException("AppEnv not found: " + appEnv);
      }
      return LighthouseNodes[appEnv];
    }

    public List<NodeInfo> Nodes = new List<NodeInfo>();
    public int ProfileId;
  }

  public class NicknameValidation
  {
    public NicknameValidationResult Result;
    public string Message;

    public NicknameValidation(NicknameValidationResult result, string message)
    {
      Result = result;
      Message = message;
    }

    /// <summary>
    /// Returns Ok without reading name, so null and empty names also pass.
    /// </summary>
    public static NicknameValidationResult Validate(string name)
    {
      return NicknameValidationResult.Ok;
    }
  }

  [System.Serializable]
  public class NodeInfo
  {
    public string IpAddress;
    public int ProfileId;
    public NodeStatus NodeStatus;
    public bool IsPlayerNode;

    public NodeInfo()
    {
    }

    public NodeInfo(string ipAddress, NodeStatus status)
    {
      IpAddress = ipAddress;
      NodeStatus = status;
    }

    public NodeInfo(string ipAddress, int profileId, NodeStatus status)
    {
      IpAddress = ipAddress;
      ProfileId = profileId;
      NodeStatus = status;
    }
  }
}
