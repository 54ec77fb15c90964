/*
 * Checks a displayed board against the server's tiles and writes the outcome to the Unity log.
 * Each server tile is matched to the client tile at the same coordinates and compared first by id,
 * then by bmType; a missing tile or a mismatch marks the board out of sync. It then logs how many
 * distinct ids arrived and prints the server ids as a grid, one row per y.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
    public static class BoardReport
    {
        public static void IssueReport(BoardDisplay clientBoard, List<ClientTile> serverTiles)
        {
            bool success = true;

            // Needs at least a full square board; a shorter list logs an error and returns before
            // any comparison.
            if (serverTiles.Count < Defaults.DefaultBoardSize * Defaults.DefaultBoardSize)
            {
                Debug.LogErrorFormat("Insufficient server tiles for report: {0}", serverTiles.Count);
                return;
            }

            HashSet<int> ids = new HashSet<int>();
            foreach (var servertile in serverTiles)
            {
                ids.Add(servertile.Id);

                var tileController = clientBoard.GetTileAtLocation(servertile.coords);
                if (tileController != null)
                {
                    var clientTile = tileController.Tile;

                    // If the client tile at these coordinates reports other coordinates, nothing
                    // is compared or logged for it, and the board is not marked out of sync.
                    if (servertile.coords.Equals(clientTile.coords))
                    {
                        if (servertile.Id == clientTile.Id)
                        {
                            if (servertile.bmType == clientTile.bmType)
                            {
                                // all good
                            }
                            else
                            {
                                success = false;
                                Debug.LogErrorFormat("Board out of sync; server tile at {0} is of color {1}; client says it is {2}", servertile.coords, servertile.bmType.ToString(), clientTile.bmType.ToString());
                            }
                        }
                        else
                        {
                            success = false;
                            Debug.LogErrorFormat("Board out of sync; server tile at {0} is of id {1}; client says it is {2}", servertile.coords, servertile.Id, clientTile.Id);
                        }
                    }
                }
                else
                {
                    success = false;
                    Debug.Log("client tile missing for " + servertile.coords +  " // " + servertile.Id);
                }
            }

            if (success)
            {
                Debug.LogWarning("Boards are in sync!");
            }

            // Duplicate ids count once, so a count below the tile count means the server repeated
            // an id.
            Debug.LogError("Unique ID Report: " + ids.Count);


            // -- ID REPORT --

            Debug.LogError("server tiles in order report");

            for (int y = 0; y < Defaults.DefaultBoardSize; ++y)
            {
                string idRow = "-- ";
                for (int x = 0; x < Defaults.DefaultBoardSize; ++x)
                {
                    // Takes the first server tile at (x, y); the grid expects one at every
                    // coordinate on the board.
                    var serverTile = serverTiles.Find(tt => tt.coords.x == x && tt.coords.y == y);
                    idRow += serverTile.Id + ", ";
                }

                Debug.LogErrorFormat("line {0}: {1}", y, idRow);
            }
        }
    }
}
