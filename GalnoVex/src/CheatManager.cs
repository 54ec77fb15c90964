/*
 * Builds cheat requests from a CheatType and sends each one to the server through the context's
 * Client, adding a one-item list for GrantItem or a code for Admin cheats. It also subscribes to
 * CheatRequest messages, but its handler takes no action on any reply.
 */
using System;
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// Sends debug and admin cheat requests to the server.
	/// </summary>
	public class CheatManager
	{
		private Client Client { get; set; }
		private ClientContext ClientContext { get; set; }

		public CheatManager(ClientContext clientContext)
		{
			ClientContext = clientContext;
			Client = ClientContext.Client;

			Client.Subscribe(BmMessageType.CheatRequest, OnBmMessage);
		}

		public void GrantItem(Item item)
		{
			var cheatRequest = new CheatRequest();
			cheatRequest.CheatType = CheatType.GrantItem;
			
			// The single item is wrapped in a new one-element list, because the request carries
			// items as a list.
			var list = new List<Item>();
			list.Add(item);
			cheatRequest.Items = list;

			Client.SendGameMessage(cheatRequest);
		}

		/// <summary>
		/// Only the type is set here; Items and AdminCode are left unset on the request.
		/// </summary>
		public void SendCheatRequest(CheatType cheatType) {
			var cheatRequest = new CheatRequest();
			cheatRequest.CheatType = cheatType;
			
			Client.SendGameMessage(cheatRequest);
		}

		public void AdminCheat(string adminCode)
		{
			Debug.Log("AdminCheat " + adminCode);
			var cheatRequest = new CheatRequest();
			cheatRequest.CheatType = CheatType.Admin;
			cheatRequest.AdminCode = adminCode;
			
			Client.SendGameMessage(cheatRequest);
		}

		private void OnBmMessage(BmMessage bmMessage)
		{
			// None of the listed cheat types take any client-side action on reply.
			switch(bmMessage.CheatRequest.CheatType)
			{
				case CheatType.GrantItem:
				break;

				case CheatType.GetCard:
				break;

				case CheatType.GetCards: 
				break;
			}
		}

	}
}
