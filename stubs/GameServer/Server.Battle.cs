// Stands in for the game's server: battles. A story battle (PvE) is joined by its game name and
// fought against the monsters of the static data's encounter of that name; a PvP battle is joined
// by its game id (a PvP join without one opens a battle that waits for a second player). It is no
// match-3 engine: a swap exchanges two tiles; runs of three or more tiles of one colour in a row or
// column are removed, the tiles above fall and new ones drop in, until no run is left; each removed
// tile deals its colour's attack of the player's deck to the monster the board faces (PvE) or to the
// other team (PvP); after the last move of a turn, or once its swap window runs out with no move
// made, the monster strikes back and a new turn starts. A running PvE battle takes other players
// of its zone into its team (Server.GameSearch.cs lists it), each with a board of its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MeldaRa;
using MeldaRa.ClientModels;
using MeldaRa.Quests;

namespace GameServer
{
    public partial class Server
    {
        // These agree with the client's settings (Resources/ClientSettings.json): DefaultBoardSize,
        // PveMovesPerTurn/PvpMovesPerTurn, PveExecUses/PvpExecUses, ChainBonusDestroyedTileCount,
        // PlayerIdRange (monsters keep their static-data ids, inside MonsterIdRange).
        private const int BoardSize = 8;
        private const int MovesPerTurn = 2;
        private const int ExecutiveUses = 3;
        private const int ChainBonusTiles = 30;
        private const int FirstPlayerId = 1000;
        private const int FirstTeamId = 2000;
        private const int PartySize = 3;
        private const int LootGoldPerLevel = 100;
        private const int ExperiencePerLevel = 100;

        private static readonly BmType[] TileColours = { BmType.Red, BmType.Green, BmType.Blue, BmType.Light, BmType.Dark };

        /// <summary>
        /// The length of a swap window, which the client reads from the turn update (TurnStateEnd
        /// less TurnStateStart).
        /// </summary>
        public double SwapSeconds { get; set; } = 60;

        private readonly Dictionary<long, Battle> Battles = new Dictionary<long, Battle>();

        private readonly Random Random = new Random();

        private long LastBattleId;

        /// <summary>
        /// Story battle: by game name, a new battle each time. By game id: the player's own running
        /// battle (a rejoin gets the game again), or an open PvP battle. PvP without an id: the open
        /// PvP battle, else a new one. The game starts once it has all its players (PvP: two). A
        /// running PvE battle open to the player (OpenTo) takes it into its team; the allies are told.
        /// An event battle (one named as the GamesWonObjective of one of the player's event quests,
        /// whatever the join type) takes one of the player's event tickets; it is refused
        /// (PermissionDenied) when the player has none.
        /// </summary>
        [Handles(BmMessageType.JoinGameRequest)]
        private void OnJoinGameRequest(Session session, BmMessage message)
        {
            var request = message.JoinGameRequest;
            bool eventBattle = EventQuest(session.Player, request.GameName) != null;
            Battle battle = null;
            if (request.GameId != 0)
            {
                Battles.TryGetValue(request.GameId, out battle);
            }
            else if (request.GameType == GameType.Pvp)
            {
                battle = Battles.Values.FirstOrDefault(b => b.Game.GameType == GameType.Pvp && !b.Started) ?? NewBattle(request.GameName, GameType.Pvp, null);
            }
            else if (eventBattle && CurrencyQuantity(session.Player, ItemType.EventTicket) == 0)
            {
                session.Send(new JoinGameResponse(request.GameId, request.JoinGameStage, GameFlowStatus.PermissionDenied));
                return;
            }
            else
            {
                // A group finder's quick join names no game: an encounter of the zones it offers.
                EncounterData encounter = State.StaticData.Read<EncounterData>("EncounterCatalog", "Encounters").FirstOrDefault(e => string.IsNullOrEmpty(request.GameName)
                    ? request.ZoneIds.Contains(QuestTree.EncounterNameToZoneId(e.name)) : e.name == request.GameName);
                battle = encounter == null ? null : NewBattle(encounter.name, GameType.Pve, encounter);
                if (battle != null && eventBattle)
                {
                    ChangeCurrency(session, ItemType.EventTicket, -1);
                }
            }

            ClientPlayer player = battle?.Game.GetPlayerByShortId(session.Player.Install.ShortId);
            bool joinsTeam = player == null && battle?.Started == true && OpenTo(battle, session.Player);
            if (battle == null || (player == null && battle.Started && !joinsTeam))
            {
                var status = battle == null ? GameFlowStatus.GameNotFound : GameFlowStatus.GameAlreadyStarted;
                session.Send(new JoinGameResponse(request.GameId, request.JoinGameStage, status));
                return;
            }

            player = player ?? AddPlayer(battle, session.Player, request.DeckId, joinsTeam ? battle.Game.Teams[0] : null);
            battle.Sessions[player.Id] = session;
            session.Player.Install.CurrentGameId = battle.Game.Id;
            session.Send(new JoinGameResponse(battle.Game.Id, request.JoinGameStage, GameFlowStatus.Success));
            if (joinsTeam)
            {
                AllyJoined(battle, player);
            }
            else if (battle.Started)
            {
                SendGame(battle, player);
            }
            else if (battle.Game.GameType != GameType.Pvp || battle.Game.Teams.Count == 2)
            {
                battle.Started = true;
                battle.Players.Keys.ToList().ForEach(id => SendGame(battle, battle.Game.GetPlayerById(id)));
            }
        }

        /// <summary>
        /// Swap asks for the lock of the player's board (granted in the player's swap window, once);
        /// DoSwap then carries the swap with the swap token. PlayExecutiveCard plays an executive
        /// card of the player's deck while uses remain.
        /// </summary>
        [Handles(BmMessageType.GameRequest)]
        private void OnGameRequest(Session session, BmMessage message)
        {
            var request = message.GameRequest;
            Battles.TryGetValue(session.Player.Install.CurrentGameId, out Battle battle);
            ClientPlayer player = battle?.Game.GetPlayerByShortId(session.Player.Install.ShortId);
            if (player == null)
            {
                Ignored(message, request.requestType + " outside a battle");
                return;
            }

            switch (request.requestType)
            {
                case GameRequest.RequestType.Swap:
                    bool locked = player.PlayerTurnState == PlayerTurnState.SwapWindow && battle.SwapLocks.Add(player.Id);
                    session.Send(Response(GameResponse.ResponseType.LockSwap, player.Id, locked ? GameResponse.Result.Success : GameResponse.Result.LockSwapFail));
                    break;
                case GameRequest.RequestType.DoSwap:
                    DoSwap(battle, player, request);
                    break;
                case GameRequest.RequestType.PlayExecutiveCard:
                    PlayExecutiveCard(battle, player, request.ExecutiveId);
                    break;
                default:
                    Ignored(message, request.requestType);
                    break;
            }
        }

        private void DoSwap(Battle battle, ClientPlayer player, GameRequest request)
        {
            Session session = battle.Sessions[player.Id];
            bool locked = battle.SwapLocks.Remove(player.Id);
            ClientTileSwap swap = request.tileSwap;
            ClientBoard board = battle.Game.GetBoardById(player.BoardId);
            ClientTile from = board.GetById(swap?.FromId ?? 0);
            ClientTile to = board.GetById(swap?.ToId ?? 0);
            GameResponse.Result result =
                !locked ? GameResponse.Result.SwapFrameExpired
                : request.SwapToken != battle.SwapTokens[player.Id] ? GameResponse.Result.SwapIdMismatch
                : swap.BoardId != board.Id ? GameResponse.Result.NotPartOfBoard
                : from == null || to == null || !from.coords.Equals(swap.FromPosition) || !to.coords.Equals(swap.ToPosition) ? GameResponse.Result.NotFoundTileId
                : Math.Abs(from.coords.x - to.coords.x) + Math.Abs(from.coords.y - to.coords.y) != 1 ? GameResponse.Result.NotValidPosition
                : GameResponse.Result.Success;
            if (result != GameResponse.Result.Success)
            {
                session.Send(Response(GameResponse.ResponseType.SwapTiles, player.Id, result));
                return;
            }

            session.Send(Response(GameResponse.ResponseType.SwapSuccess, player.Id));
            (from.coords, to.coords) = (to.coords, from.coords);
            Broadcast(battle, Tiles(player.Id, board.Id, TileUpdate.Type.MoveTile, new List<TileUpdate> { Update(TileUpdate.Action.Move, from, swap.FromPosition), Update(TileUpdate.Action.Move, to, swap.ToPosition) }));
            float damage = ResolveMatches(battle, board, player);
            if (Strike(battle, player, damage, DamageContext.Match))
            {
                return;
            }

            battle.MovesUsed[player.Id]++;
            Broadcast(battle, Response(GameResponse.ResponseType.TurnOver, player.Id));
            battle.SwapTokens[player.Id] = Guid.NewGuid().ToString("N");
            session.Send(new GameResponse { responseType = GameResponse.ResponseType.GetSwapToken, result = GameResponse.Result.Success, SwapToken = battle.SwapTokens[player.Id] });
            if (battle.MovesUsed[player.Id] < MovesPerTurn)
            {
                Broadcast(battle, Turns(SwapWindow(battle, player)));
                return;
            }

            EndTurn(battle, player);
        }

        /// <summary>
        /// The end of the player's turn (its moves used up, or its swap window run out): in PvE the
        /// monster window, whose strike may end the battle; then the next turn.
        /// </summary>
        private void EndTurn(Battle battle, ClientPlayer player)
        {
            Broadcast(battle, Turns(Turn(battle, player, PlayerTurnState.EndOfTurn, TurnStateTrigger.EndTurn)));
            if (battle.Game.GameType == GameType.Pve)
            {
                Broadcast(battle, Turns(Turn(battle, player, PlayerTurnState.MonsterWindow, TurnStateTrigger.StartMonsterWindow)));
                if (MonsterStrikes(battle, player))
                {
                    return;
                }

                Broadcast(battle, Turns(Turn(battle, player, PlayerTurnState.MonsterWindow, TurnStateTrigger.EndMonsterActions)));
            }

            StartTurn(battle, player);
        }

        /// <summary>
        /// Removes every run on the board, lets the tiles above fall and drops new tiles in, once a
        /// run is left no more; one Tiles update (MATCHES) a round. Counts the removed tiles on the
        /// deck's slot of their colour and on the team's chain bonus; returns their damage.
        /// </summary>
        private float ResolveMatches(Battle battle, ClientBoard board, ClientPlayer player)
        {
            float damage = 0;
            List<ClientTile> matched;
            while ((matched = Runs(board)).Count > 0)
            {
                var updates = matched.Select(tile => Update(TileUpdate.Action.Remove, tile, tile.coords)).ToList();
                board.Tiles.RemoveAll(matched.Contains);
                for (int x = 0; x < BoardSize; x++)
                {
                    int y = 0;
                    foreach (ClientTile tile in board.Tiles.Where(t => t.coords.x == x).OrderBy(t => t.coords.y).ToList())
                    {
                        Point2D fell = tile.coords;
                        tile.coords = new Point2D(x, y++);
                        if (!tile.coords.Equals(fell))
                        {
                            updates.Add(Update(TileUpdate.Action.Move, tile, fell));
                        }
                    }

                    for (; y < BoardSize; y++)
                    {
                        updates.Add(Update(TileUpdate.Action.Add, NewTile(battle, board, x, y, TileColours), new Point2D(x, BoardSize)));
                    }
                }

                Broadcast(battle, Tiles(player.Id, board.Id, TileUpdate.Type.MATCHES, updates));
                DeckData deck = battle.Decks[player.Id];
                foreach (var colour in matched.GroupBy(tile => tile.bmType))
                {
                    damage += colour.Count() * deck.GetStaffCards().Sum(card => battle.Ability(card.AbilityId).GetAttackValue(colour.Key));
                    DeckSlot slot = deck.GetSlot(colour.Key);
                    slot.DeckSlotCounters.TilesMatched += colour.Count();
                    battle.Sessions[player.Id].Send(new GameResponse { responseType = GameResponse.ResponseType.TileMatched, result = GameResponse.Result.Success, GameEntityId = player.Id, DeckSlotCounters = slot.DeckSlotCounters });
                }

                ClientTeam team = battle.Game.GetPlayerTeam(player.Id);
                if (battle.ChainBonus[team.Id].ChainBonusStage == ChainBonusStage.Matching)
                {
                    int count = Math.Min(battle.ChainBonus[team.Id].MatchCount + matched.Count, ChainBonusTiles);
                    ChainBonus(battle, team, count < ChainBonusTiles ? ChainBonusStage.Matching : ChainBonusStage.ReadyForActivation, count);
                }
            }

            return damage;
        }

        /// <summary>
        /// The tiles in runs of three or more of one colour, across or up.
        /// </summary>
        private static List<ClientTile> Runs(ClientBoard board)
        {
            var matched = new HashSet<ClientTile>();
            foreach (ClientTile tile in board.Tiles)
            {
                foreach (var (dx, dy) in new[] { (1, 0), (0, 1) })
                {
                    var run = Enumerable.Range(0, BoardSize).Select(i => TileAt(board, tile.coords.x + i * dx, tile.coords.y + i * dy))
                        .TakeWhile(next => next != null && next.bmType == tile.bmType).ToList();
                    if (run.Count >= 3)
                    {
                        matched.UnionWith(run);
                    }
                }
            }

            return matched.ToList();
        }

        private static ClientTile TileAt(ClientBoard board, int x, int y)
        {
            return board.Tiles.FirstOrDefault(tile => tile.coords.x == x && tile.coords.y == y);
        }

        /// <summary>
        /// The damage of the player's action on the monster its board faces (PvE) or the other team
        /// (PvP). True when the battle ended: the last monster of the last wave or the other team
        /// fell.
        /// </summary>
        private bool Strike(Battle battle, ClientPlayer player, float damage, DamageContext context)
        {
            var stats = new StatsUpdate();
            var result = new DamageResult { DamageType = DamageType.DirectDamage, totalDamage = damage, ActionContextId = ++battle.LastActionContextId, DamageContext = context, SourceId = player.Id };
            ClientTeam team = battle.Game.GetPlayerTeam(player.Id);
            if (battle.Game.GameType == GameType.Pvp)
            {
                ClientTeam other = battle.Game.Teams.First(t => t != team);
                other.HealthPool.Health = Math.Max(0, other.HealthPool.Health - damage);
                result.targetType = DamageTargetType.Player;
                result.targetId = other.Players[0].Id;
                result.targetHp = other.HealthPool.Health;
                stats.HpUpdates.Add(new HpUpdate { type = HpUpdate.Type.Team, TeamId = other.Id, Hp = other.HealthPool.Health, StartHp = other.HealthPool.BaseHealth });
                stats.DamageResults.Add(result);
                Broadcast(battle, stats);
                return other.HealthPool.Health <= 0 && EndBattle(battle, team);
            }

            ClientBoard board = battle.Game.GetBoardById(player.BoardId);
            ClientMonster monster = battle.Game.GetMonsterById(board.MonsterId);
            monster.Health = Math.Max(0, monster.Health - damage);
            result.targetType = DamageTargetType.Monster;
            result.targetId = monster.Id;
            result.targetHp = monster.Health;
            result.BmType = monster.BmType;
            stats.HpUpdates.Add(new HpUpdate { type = HpUpdate.Type.GameEntity, GameEntityId = monster.Id, Hp = monster.Health, StartHp = monster.BaseHealth });
            stats.DamageResults.Add(result);
            Broadcast(battle, stats);
            ClientWave wave = battle.Game.CurrentWave();
            if (wave.IsOver())
            {
                ClientWave next = battle.Game.GetWave(wave.Number + 1);
                if (next == null)
                {
                    return EndBattle(battle, team);
                }

                battle.Game.CurrentWaveNumber = next.Number;
                Broadcast(battle, new WaveUpdate
                {
                    CurrentWaveNumber = next.Number,
                    HpUpdates = next.Monsters.Select(m => new HpUpdate { type = HpUpdate.Type.GameEntity, GameEntityId = m.Id, Hp = m.Health, StartHp = m.BaseHealth }).ToList()
                });
            }

            battle.Game.ClientBoards.Where(b => battle.Game.GetMonsterById(b.MonsterId)?.Health <= 0).ToList()
                .ForEach(b => b.MonsterId = battle.Game.CurrentWave().NextAliveMonster().Id);
            return false;
        }

        /// <summary>
        /// The monster the player's board faces uses its encounter's abilities on the player's
        /// team: their attack of their own colour. True when the team fell and the battle ended.
        /// </summary>
        private bool MonsterStrikes(Battle battle, ClientPlayer player)
        {
            ClientMonster monster = battle.Game.GetMonsterById(battle.Game.GetBoardById(player.BoardId).MonsterId);
            ClientTeam team = battle.Game.GetPlayerTeam(player.Id);
            float damage = battle.MonsterAbilities.Sum(a => a.GetAttackValue(a.bmType));
            team.HealthPool.Health = Math.Max(0, team.HealthPool.Health - damage);
            Broadcast(battle, new MonsterAbilityUsed { MonsterId = monster.Id, AbilityId = battle.MonsterAbilities.FirstOrDefault()?.id });
            var stats = new StatsUpdate();
            stats.HpUpdates.Add(new HpUpdate { type = HpUpdate.Type.Team, TeamId = team.Id, Hp = team.HealthPool.Health, StartHp = team.HealthPool.BaseHealth });
            stats.DamageResults.Add(new DamageResult
            {
                DamageType = DamageType.DirectDamage, totalDamage = damage, targetType = DamageTargetType.Player, targetId = player.Id, targetHp = team.HealthPool.Health,
                ActionContextId = ++battle.LastActionContextId, BmType = monster.BmType, DamageContext = DamageContext.Attack, SourceId = monster.Id
            });
            Broadcast(battle, stats);
            return team.HealthPool.Health <= 0 && EndBattle(battle, battle.Game.Teams.FirstOrDefault(t => t != team));
        }

        /// <summary>
        /// A new turn: its moves, a chain bonus that was ready is activated for it (and one that was
        /// active ends), then the start of the turn and its swap window.
        /// </summary>
        private void StartTurn(Battle battle, ClientPlayer player)
        {
            battle.Turns[player.Id]++;
            battle.MovesUsed[player.Id] = 0;
            ClientTeam team = battle.Game.GetPlayerTeam(player.Id);
            switch (battle.ChainBonus[team.Id].ChainBonusStage)
            {
                case ChainBonusStage.ReadyForActivation:
                    ChainBonus(battle, team, ChainBonusStage.Activated, ChainBonusTiles);
                    break;
                case ChainBonusStage.Activated:
                    ChainBonus(battle, team, ChainBonusStage.Matching, 0);
                    break;
            }

            Broadcast(battle, Turns(Turn(battle, player, PlayerTurnState.StartOfTurn, TurnStateTrigger.StartTurn), SwapWindow(battle, player)));
        }

        /// <summary>
        /// Opens the player's swap window for SwapSeconds; once it runs out with the player still in
        /// it (no move made, the battle not over), the turn ends as if its moves were used up. The
        /// timer's clock is not the server time, so it waits 10 ms past the window's end: the next
        /// turn never starts before the window's end that the client was sent.
        /// </summary>
        private TurnUpdate SwapWindow(Battle battle, ClientPlayer player)
        {
            int turn = battle.Turns[player.Id], moves = battle.MovesUsed[player.Id];
            Task.Delay(TimeSpan.FromSeconds(SwapSeconds + 0.01)).ContinueWith(_ =>
            {
                lock (State)
                {
                    if (Battles.ContainsKey(battle.Game.Id) && player.PlayerTurnState == PlayerTurnState.SwapWindow && battle.Turns[player.Id] == turn && battle.MovesUsed[player.Id] == moves)
                    {
                        battle.SwapLocks.Remove(player.Id);
                        EndTurn(battle, player);
                    }
                }
            });
            return Turn(battle, player, PlayerTurnState.SwapWindow, TurnStateTrigger.StartSwapWindow, SwapSeconds);
        }

        /// <summary>
        /// A player joined the running battle: first its allies get its board (as a created board),
        /// the game as it is now and its join, then the player gets the game and the join of each ally.
        /// </summary>
        private void AllyJoined(Battle battle, ClientPlayer player)
        {
            var allies = battle.Game.GetPlayerTeam(player.Id).Players.Where(p => p != player).ToList();
            foreach (ClientPlayer ally in allies)
            {
                Send(battle, ally.Id, new GameResponse { responseType = GameResponse.ResponseType.ShuffleTiles, result = GameResponse.Result.Success, ClientBoards = { battle.Game.GetBoardById(player.BoardId) } });
                Send(battle, ally.Id, new GameResponse { responseType = GameResponse.ResponseType.GameCreated, result = GameResponse.Result.Success, ClientGame = battle.Game });
                SendJoined(battle, ally.Id, player);
            }

            SendGame(battle, player);
            allies.ForEach(ally => SendJoined(battle, player.Id, ally));
        }

        /// <summary>
        /// Tells a player of another's join: Join (its name and portrait), then Connected.
        /// </summary>
        private void SendJoined(Battle battle, int toPlayerId, ClientPlayer player)
        {
            foreach (PlayerGameState state in new[] { PlayerGameState.Join, PlayerGameState.Connected })
            {
                Send(battle, toPlayerId, new PlayerStateChange { PlayerId = player.Id, PlayerGameState = state, ShortId = player.ShortId, ConnectedPlayerNickname = player.Nickname, ConnectedPlayerPortraitId = player.PortraitId });
            }
        }

        private void PlayExecutiveCard(Battle battle, ClientPlayer player, string cardId)
        {
            DeckData deck = battle.Decks[player.Id];
            ClientCard card = deck.GetExecutiveCards().FirstOrDefault(c => c.Id == cardId);
            Session session = battle.Sessions[player.Id];
            if (card == null || deck.ExecutiveUsedCount() >= ExecutiveUses || player.PlayerTurnState != PlayerTurnState.SwapWindow)
            {
                session.Send(Response(GameResponse.ResponseType.ExecCardPlayError, player.Id, GameResponse.Result.InvalidParam));
                return;
            }

            deck.ExecutiveUsed(card.Id);
            session.Send(new GameResponse { responseType = GameResponse.ResponseType.TileMatched, result = GameResponse.Result.Success, GameEntityId = player.Id, DeckSlotCounters = deck.GetExecutiveSlot(card.Id).DeckSlotCounters });
            Broadcast(battle, new GameResponse { responseType = GameResponse.ResponseType.CardPlayed, result = GameResponse.Result.Success, GameEntityId = player.Id, CardPlayed = card });
            Ability ability = battle.Ability(card.AbilityId);
            Strike(battle, player, ability.GetAttackValue(ability.bmType), DamageContext.Executive);
        }

        /// <summary>
        /// Each player gets the end from its own side; the winners the loot (gold by the encounter's
        /// level, put in their purse), experience, a step on their quests won by this game and, for
        /// an event battle, its points.
        /// </summary>
        private bool EndBattle(Battle battle, ClientTeam winners)
        {
            Battles.Remove(battle.Game.Id);
            int level = Math.Max(1, battle.Encounter?.Level ?? 1);
            foreach (var (id, account) in battle.Players)
            {
                account.Install.CurrentGameId = 0;
                var response = new GameEndResponse { GameEndStatus = winners?.Players.Any(p => p.Id == id) == true ? GameEndStatus.TeamWon : GameEndStatus.OpponentWon };
                AdvanceQuests(account, battle.Game, response.GameEndStatus == GameEndStatus.TeamWon);
                if (response.GameEndStatus == GameEndStatus.TeamWon)
                {
                    var gold = new Item(ItemType.Gold, account.Install.Id, LootGoldPerLevel * level, ItemAvailability.Available, null);
                    response.ClientLoot.Containers.Add(new ClientLootContainer { ContainerName = battle.Game.Name, Items = { new PlayerItem(gold) } });
                    Item purse = account.Data.Items.FirstOrDefault(i => i.ItemType == ItemType.Gold);
                    if (purse == null)
                    {
                        account.Data.Items.Add(purse = new Item(ItemType.Gold, account.Install.Id, 0, ItemAvailability.Available, null));
                    }

                    purse.Quantity += gold.Quantity;
                    account.Install.Experience += ExperiencePerLevel * level;
                    AwardEventPoints(battle, id, account);
                }

                response.TotalPlayerExperience = (float)account.Install.Experience;
                Send(battle, id, response);
            }

            return true;
        }

        /// <summary>
        /// The player's event quest (QuestCategory.Event) won by a game of this name; null when the
        /// game is no event battle of the player's.
        /// </summary>
        private static Quest EventQuest(Player player, string gameName)
        {
            return player.Data.PlayerQuests?.Quests.FirstOrDefault(q => q.Category == QuestCategory.Event && q.GamesWonObjectives.Any(o => o.GameName == gameName));
        }

        /// <summary>
        /// A won event battle adds its quest's PointsAwarded to the player's points of the event,
        /// the dynamic currency item named by the event group's id.
        /// </summary>
        private void AwardEventPoints(Battle battle, int playerId, Player account)
        {
            Quest quest = EventQuest(account, battle.Game.Name);
            EventGroup group = quest == null ? null : State.StaticData.Read<EventGroup>("QuestCatalog", "EventGroups").FirstOrDefault(g => g.GetQuestIds().Contains(quest.Id));
            if (group != null && battle.Sessions.TryGetValue(playerId, out Session session) && Sessions.Contains(session))
            {
                ChangeCurrency(session, ItemType.DynamicItemType, group.EventGroupEventDatas.First(d => d.QuestId == quest.Id).PointsAwarded, group.Id);
            }
        }

        private Battle NewBattle(string name, GameType gameType, EncounterData encounter)
        {
            var abilities = State.StaticData.Read<CardAbility>("CardAbilityCatalog", "Abilities").Cast<Ability>()
                .Concat(State.StaticData.Read<ExecutiveAbility>("ExecutiveAbilityCatalog", "Abilities"));
            var battle = new Battle
            {
                Game = new ClientGame { Id = ++LastBattleId, Name = name, GameType = gameType, ChatChannelName = "game-" + LastBattleId },
                Encounter = encounter,
                Abilities = abilities.GroupBy(a => a.id).ToDictionary(g => g.Key, g => g.First())
            };
            if (encounter != null)
            {
                battle.MonsterAbilities = State.StaticData.Read<MonsterAbility>("MonsterAbilityCatalog", "abilities").Where(a => encounter.AbilityIds.Contains(a.id)).ToList();
                var monsters = State.StaticData.Read<MonsterData>("MonsterCatalog", "Monsters");
                foreach (WaveData wave in encounter.Waves)
                {
                    var clientWave = new ClientWave { Number = wave.Number };
                    foreach (int id in wave.MonsterIds)
                    {
                        float health = battle.MonsterAbilities.Sum(a => a.hp);
                        clientWave.Monsters.Add(new ClientMonster
                        {
                            Id = id, name = monsters.FirstOrDefault(m => m.Id == id)?.name, Level = encounter.Level, Health = health, BaseHealth = health,
                            MonsterType = MonsterType.NORMAL, BmType = battle.MonsterAbilities.Select(a => a.bmType).FirstOrDefault(), BoardId = NewBoard(battle).Id, WaveNumber = wave.Number
                        });
                    }

                    battle.Game.Waves.Add(clientWave);
                }

                battle.Game.CurrentWaveNumber = encounter.Waves.Min(w => w.Number);
            }

            Battles[battle.Game.Id] = battle;
            return battle;
        }

        /// <summary>
        /// The player in a team of its own (else in the team given), with a board (facing the current
        /// wave's first monster, in PvE) and a copy of the deck it chose (else its current deck),
        /// whose staff cards' health is a new team's.
        /// </summary>
        private ClientPlayer AddPlayer(Battle battle, Player account, string deckId = null, ClientTeam team = null)
        {
            GameInstall install = account.Install;
            DeckData deck = (account.Decks.FirstOrDefault(d => d.Id == (string.IsNullOrEmpty(deckId) ? account.CurrentDeckId : deckId)) ?? account.Decks.First()).Clone();
            deck.CreateSlotCounters(0);
            ClientBoard board = NewBoard(battle);
            board.MonsterId = battle.Game.CurrentWave()?.NextAliveMonster()?.Id ?? 0;
            board.PvpTurnPhase = battle.Game.GameType == GameType.Pvp ? PvpTurnPhase.One : PvpTurnPhase.None;
            var player = new ClientPlayer
            {
                Id = FirstPlayerId + battle.Players.Count + 1, ShortId = install.ShortId, Nickname = install.Nickname, PortraitId = install.PortraitId ?? default(CardImage).ToString(),
                Level = install.Level, BoardId = board.Id, PlayerGameState = PlayerGameState.Join
            };
            float health = deck.GetStaffCards().Sum(card => battle.Ability(card.AbilityId).hp);
            if (team == null)
            {
                team = new ClientTeam { Id = FirstTeamId + battle.Game.Teams.Count + 1, Name = install.Nickname, HealthPool = new ClientHealthPool { Health = health, BaseHealth = health } };
                battle.Game.Teams.Add(team);
            }

            team.Players.Add(player);
            battle.Players[player.Id] = account;
            battle.Decks[player.Id] = deck;
            battle.Turns[player.Id] = 0;
            battle.ChainBonus.TryAdd(team.Id, new ChainBonusUpdate(ChainBonusStage.Matching, 0));
            return player;
        }

        /// <summary>
        /// A full board of basic tiles, none of them making a run with the two before it.
        /// </summary>
        private ClientBoard NewBoard(Battle battle)
        {
            var board = new ClientBoard { Id = battle.Game.ClientBoards.Count + 1 };
            battle.Game.ClientBoards.Add(board);
            for (int x = 0; x < BoardSize; x++)
            {
                for (int y = 0; y < BoardSize; y++)
                {
                    var colours = TileColours.Where(c => !(TileAt(board, x - 1, y)?.bmType == c && TileAt(board, x - 2, y)?.bmType == c)
                        && !(TileAt(board, x, y - 1)?.bmType == c && TileAt(board, x, y - 2)?.bmType == c)).ToArray();
                    NewTile(battle, board, x, y, colours);
                }
            }

            return board;
        }

        private ClientTile NewTile(Battle battle, ClientBoard board, int x, int y, BmType[] colours)
        {
            var tile = new ClientTile { Id = ++battle.LastTileId, bmType = colours[Random.Next(colours.Length)], tileType = TileType.Basic, coords = new Point2D(x, y), OwnerId = -1 };
            board.Tiles.Add(tile);
            return tile;
        }

        /// <summary>
        /// The game as the player joins it: the game, its boards, the player's deck, the join, the
        /// team's chain bonus, a swap token and the player's turn.
        /// </summary>
        private void SendGame(Battle battle, ClientPlayer player)
        {
            Session session = battle.Sessions[player.Id];
            session.Send(new GameResponse { responseType = GameResponse.ResponseType.GameCreated, result = GameResponse.Result.Success, ClientGame = battle.Game });
            session.Send(new GameResponse { responseType = GameResponse.ResponseType.ShuffleTiles, result = GameResponse.Result.Success, ClientBoards = battle.Game.ClientBoards });
            session.Send(new GameResponse { responseType = GameResponse.ResponseType.DeckUpdate, result = GameResponse.Result.Success, GameEntityId = player.Id, DeckData = battle.Decks[player.Id] });
            session.Send(new GameResponse { responseType = GameResponse.ResponseType.Join, result = GameResponse.Result.Success, GameStartTime = Now(), GameState = GameState.Started });
            session.Send(battle.ChainBonus[battle.Game.GetPlayerTeam(player.Id).Id]);
            battle.SwapTokens[player.Id] = Guid.NewGuid().ToString("N");
            session.Send(new GameResponse { responseType = GameResponse.ResponseType.GetSwapToken, result = GameResponse.Result.Success, SwapToken = battle.SwapTokens[player.Id] });
            if (battle.Turns[player.Id] == 0)
            {
                StartTurn(battle, player);
            }
            else
            {
                session.Send(Turns(Turn(battle, player, player.PlayerTurnState, TurnStateTrigger.None, player.TurnStateEnd - Now())));
            }
        }

        private void ChainBonus(Battle battle, ClientTeam team, ChainBonusStage stage, int matchCount)
        {
            battle.ChainBonus[team.Id] = new ChainBonusUpdate(stage, matchCount);
            team.Players.ForEach(p => Send(battle, p.Id, battle.ChainBonus[team.Id]));
        }

        /// <summary>
        /// Sets the player's turn state and gives the update that tells it.
        /// </summary>
        private static TurnUpdate Turn(Battle battle, ClientPlayer player, PlayerTurnState state, TurnStateTrigger trigger, double seconds = 0)
        {
            ClientBoard board = battle.Game.GetBoardById(player.BoardId);
            player.PlayerTurnState = state;
            player.TurnStateStart = Now();
            player.TurnStateEnd = player.TurnStateStart + seconds;
            return new TurnUpdate
            {
                PlayerId = player.Id, TurnStateStart = player.TurnStateStart, TurnStateEnd = player.TurnStateEnd, BoardId = board.Id, BoardMonsterId = board.MonsterId,
                PlayerTurnState = state, TurnStateTrigger = trigger, Turn = battle.Turns[player.Id], PvpTurnPhase = board.PvpTurnPhase,
                KeyTilesMatched = battle.Game.GetPlayerTeam(player.Id).KeyTilesMatched
            };
        }

        private static TurnUpdates Turns(params TurnUpdate[] updates)
        {
            return new TurnUpdates { Updates = updates.ToList() };
        }

        private static GameResponse Tiles(int playerId, int boardId, TileUpdate.Type type, List<TileUpdate> updates)
        {
            return new GameResponse
            {
                responseType = GameResponse.ResponseType.Tiles, result = GameResponse.Result.Success, GameEntityId = playerId,
                TileUpdates = new TileUpdates { GameEntityId = playerId, BoardId = boardId, Type = type, Updates = updates }
            };
        }

        /// <summary>
        /// An update of the tile as it is now, from where it was.
        /// </summary>
        private static TileUpdate Update(TileUpdate.Action action, ClientTile tile, Point2D from)
        {
            return new TileUpdate { action = action, TileId = tile.Id, BmType = tile.bmType, TileType = tile.tileType, From = from, To = tile.coords, OwnerId = tile.OwnerId };
        }

        private static GameResponse Response(GameResponse.ResponseType type, int playerId, GameResponse.Result result = GameResponse.Result.Success)
        {
            return new GameResponse { responseType = type, result = result, GameEntityId = playerId };
        }

        private static double Now()
        {
            return MeldaRa.TimeProvider.Current.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
        }

        /// <summary>
        /// To every player of the battle still connected.
        /// </summary>
        private void Broadcast(Battle battle, object message)
        {
            battle.Players.Keys.ToList().ForEach(id => Send(battle, id, message));
        }

        private void Send(Battle battle, int playerId, object message)
        {
            if (battle.Sessions.TryGetValue(playerId, out Session session) && Sessions.Contains(session))
            {
                session.Send(message);
            }
        }

        /// <summary>
        /// One running battle: the game as its players see it, and what the server keeps beside it,
        /// by player id.
        /// </summary>
        private class Battle
        {
            public ClientGame Game;
            public EncounterData Encounter;
            public bool Started;
            public int LastTileId;
            public int LastActionContextId;
            public Dictionary<string, Ability> Abilities;
            public List<MonsterAbility> MonsterAbilities = new List<MonsterAbility>();
            public readonly Dictionary<int, Player> Players = new Dictionary<int, Player>();
            public readonly Dictionary<int, Session> Sessions = new Dictionary<int, Session>();
            public readonly Dictionary<int, DeckData> Decks = new Dictionary<int, DeckData>();
            public readonly Dictionary<int, string> SwapTokens = new Dictionary<int, string>();
            public readonly HashSet<int> SwapLocks = new HashSet<int>();
            public readonly Dictionary<int, int> Turns = new Dictionary<int, int>();
            public readonly Dictionary<int, int> MovesUsed = new Dictionary<int, int>();

            /// <summary>
            /// By team id.
            /// </summary>
            public readonly Dictionary<int, ChainBonusUpdate> ChainBonus = new Dictionary<int, ChainBonusUpdate>();

            public Ability Ability(string id)
            {
                return Abilities[id];
            }
        }
    }
}
