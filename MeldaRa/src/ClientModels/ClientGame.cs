using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ProtoBuf;

namespace MeldaRa.ClientModels {
  /// <summary>
  /// A running game as the client sees it. Tag 1 is not used; Buffs is kept by the client from
  /// buff updates and is not sent.
  /// </summary>
  [Serializable]
  [ProtoContract]
  public class ClientGame {
    [ProtoMember(2)]
    public long Id;

    [ProtoMember(3)]
    public string Name;

    [ProtoMember(4)]
    public int CurrentWaveNumber;

    [ProtoMember(5)]
    public GameType GameType;

    [ProtoMember(6)]
    public List<ClientWave> Waves = new List<ClientWave>();

    [ProtoMember(7)]
    public List<ClientBoard> ClientBoards = new List<ClientBoard>();

    [ProtoMember(8)]
    public List<ClientTeam> Teams = new List<ClientTeam>();

    [ProtoMember(9)]
    public string ChatChannelName;

    [ProtoMember(10)]
    public GameSubType GameSubType;

    public List<ClientBuff> Buffs = new List<ClientBuff>();

    public ClientPlayer GetPlayerById(int playerId) {
      return Teams.SelectMany(team => team.Players).FirstOrDefault(player => player.Id == playerId);
    }

    public ClientPlayer GetPlayerByShortId(string shortId) {
      return Teams.SelectMany(team => team.Players).FirstOrDefault(player => player.ShortId == shortId);
    }

    /// <summary>
    /// The player of this device's install: the one whose short id is GameInstall.Main's.
    /// </summary>
    public ClientPlayer GetMainPlayer() {
      return GetPlayerByShortId(GameInstall.Main.ShortId);
    }

    public bool IsMainPlayer(int playerId) {
      return GetMainPlayer().Id == playerId;
    }

    public bool IsMainPlayer(ClientPlayer player) {
      return IsMainPlayer(player.Id);
    }

    public bool EntityIsPlayer(int entityId) {
      return GetPlayerById(entityId) != null;
    }

    /// <summary>
    /// True while another player plays this player's slot (a connected player's portrait is set).
    /// </summary>
    public bool HasDoubleIdentity(int playerId) {
      return !string.IsNullOrEmpty(GetPlayerById(playerId).ConnectedPlayerPortraitId);
    }

    /// <summary>
    /// The other players of the team of the player with this short id.
    /// </summary>
    public List<ClientPlayer> Allies(string shortId) {
      ClientPlayer player = GetPlayerByShortId(shortId);
      return GetPlayerTeam(player.Id).Players.Where(ally => ally.Id != player.Id).ToList();
    }

    public ClientTeam GetTeam(int teamId) {
      return Teams.FirstOrDefault(team => team.Id == teamId);
    }

    /// <summary>
    /// The team of the player with this id, or null when no team has that player (a monster).
    /// </summary>
    public ClientTeam GetPlayerTeam(int playerId) {
      return Teams.FirstOrDefault(team => team.Players.Any(player => player.Id == playerId));
    }

    public ClientTeam GetPlayerTeam() {
      return GetPlayerTeam(GetMainPlayer().Id);
    }

    public ClientTeam GetOpponentTeam() {
      int playerTeamId = GetPlayerTeam().Id;
      return Teams.FirstOrDefault(team => team.Id != playerTeamId);
    }

    public ClientBoard GetBoardById(int boardId) {
      return ClientBoards.FirstOrDefault(board => board.Id == boardId);
    }

    public ClientBoard GetMainPlayerBoard() {
      return GetBoardById(GetMainPlayer().BoardId);
    }

    public List<ClientBoard> GetPvpBoards(PvpTurnPhase pvpTurnPhase) {
      return ClientBoards.Where(board => board.PvpTurnPhase == pvpTurnPhase).ToList();
    }

    public ClientWave GetWave(int number) {
      return Waves.FirstOrDefault(wave => wave.Number == number);
    }

    public ClientWave CurrentWave() {
      return GetWave(CurrentWaveNumber);
    }

    /// <summary>
    /// Looks in every wave, so a monster of a past wave is found too.
    /// </summary>
    public ClientMonster GetMonsterById(int monsterId) {
      return Waves.Select(wave => wave.GetMonsterById(monsterId)).FirstOrDefault(monster => monster != null);
    }

    /// <summary>
    /// The monster the main player's board faces; null on a board without one (Pvp).
    /// </summary>
    public ClientMonster GetMainPlayerBoardMonster() {
      return GetMonsterById(GetMainPlayerBoard().MonsterId);
    }

    public ClientBuff GetBuffById(int buffId) {
      return Buffs.FirstOrDefault(buff => buff.Id == buffId);
    }

    public void RemoveBuff(int buffId) {
      Buffs.RemoveAll(buff => buff.Id == buffId);
    }

    /// <summary>
    /// Buffs owned by the team itself (OwnerId is the team's id).
    /// </summary>
    public List<ClientBuff> GetTeamBuffs(int teamId) {
      return Buffs.Where(buff => buff.OwnerId == teamId).ToList();
    }

    public List<ClientBuff> GetMonsterBuffs(int monsterId) {
      return Buffs.Where(buff => buff.OwnerId == monsterId).ToList();
    }

    /// <summary>
    /// MD5 (lowercase hex) of "boardId:tileId,bmType,tileType,x,y;...|" over the boards by id and
    /// their tiles by id, enums as numbers, so the server gets the same hash from the same boards
    /// whatever the order of its lists.
    /// </summary>
    public string CreateBoardsHash() {
      var text = new StringBuilder();
      foreach (ClientBoard board in ClientBoards.OrderBy(board => board.Id)) {
        text.Append(board.Id).Append(':');
        foreach (ClientTile tile in board.Tiles.OrderBy(tile => tile.Id)) {
          text.Append(tile.Id).Append(',').Append((int)tile.bmType).Append(',').Append((int)tile.tileType)
            .Append(',').Append(tile.coords.x).Append(',').Append(tile.coords.y).Append(';');
        }
        text.Append('|');
      }
      using (MD5 md5 = MD5.Create()) {
        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
        return string.Concat(hash.Select(b => b.ToString("x2")));
      }
    }
  }
}
