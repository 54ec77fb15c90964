/*
 * Hand-written protobuf-net readers and writers for trade, in-app purchase invoice, gacha request
 * and response, and player item definition messages, plus two standalone enums, all as overloads
 * on one TypeModel subclass. Each writer checks for the exact runtime type, then writes each field
 * with a header and value, leaving out fields that hold their default value. Enum fields go
 * through explicit tables that map each member to a wire number, and each reader has the reverse
 * table, so the two must be changed together. Readers loop over field headers until the reader
 * returns 0, create the target object on the first field they see, register it with NoteObject,
 * and skip field numbers they do not know. Nested messages and list entries are wrapped in
 * StartSubItem and EndSubItem pairs, and these calls must stay balanced and in order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using MeldaRa;
using MeldaRa.Iap;

    public sealed partial class GameDataSerializer : TypeModel
    {
		/// <summary>
		/// Writes a bare ItemAvailability as field 1 of its own message. The wire numbers in the table are
		/// the contract with the other side, not the enum's underlying values. Reordering the enum
		/// is harmless, but changing these numbers breaks peers. PlayerItemDef field 4 uses the
		/// same mapping.
		/// </summary>
		private static void Write(ItemAvailability value, ProtoWriter dest)
		{
			// The header goes first, so the value that follows is the varint payload of field 1
			// and the caller supplies the enclosing message.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ItemAvailability itemAvailability = value;
			// The first five members are tested one by one and get wire numbers 0 to 4 in their
			// else branches. For example, Rare passes the Limited, BestMarket and DemiMarket
			// tests, fails the Rare test, and writes 3. Every other member falls through to the
			// chain below.
			if (itemAvailability != ItemAvailability.Limited)
			{
				if (itemAvailability != ItemAvailability.BestMarket)
				{
					if (itemAvailability != ItemAvailability.DemiMarket)
					{
						if (itemAvailability != ItemAvailability.Rare)
						{
							if (itemAvailability != ItemAvailability.Best)
							{
								// Any value outside the named members throws here, so no
								// number is written that the reader would reject.
								if (itemAvailability == ItemAvailability.Available) { ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
								else if (itemAvailability == ItemAvailability.Unclaimed) { ProtoBuf.ProtoWriter.WriteInt32(6, dest); }
								else if (itemAvailability == ItemAvailability.Error) { ProtoBuf.ProtoWriter.WriteInt32(7, dest); }
								else if (itemAvailability == ItemAvailability.EventUnClaimed) { ProtoBuf.ProtoWriter.WriteInt32(8, dest); }
								else if (itemAvailability == ItemAvailability.IapUnclaimed) { ProtoBuf.ProtoWriter.WriteInt32(9, dest); }
								else if (itemAvailability == ItemAvailability.Common) { ProtoBuf.ProtoWriter.WriteInt32(15, dest); }
								else if (itemAvailability == ItemAvailability.Buyable) { ProtoBuf.ProtoWriter.WriteInt32(16, dest); }
								else if (itemAvailability == ItemAvailability.Tutorial) { ProtoBuf.ProtoWriter.WriteInt32(17, dest); }
								else
								ProtoWriter.ThrowEnumException(dest, value);
							}
							else
							{
								ProtoWriter.WriteInt32(4, dest);
							}
						}
						else
						{
							ProtoWriter.WriteInt32(3, dest);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(2, dest);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(1, dest);
				}
			}
			else
			{
				ProtoWriter.WriteInt32(0, dest);
			}
		}

		/// <summary>
		/// Reads only the varint payload, so the caller must already have consumed the field
		/// header. The incoming value is ignored and the result comes only from the wire number.
		/// For example, 15 gives Common, while 10 to 14 have no case and go to ThrowEnumException.
		/// </summary>
		private static ItemAvailability Read(ItemAvailability value, ProtoReader source)
		{
			// Initialised so the variable is definitely assigned on the default branch, as the
			// compiler requires.
			ItemAvailability itemAvailability = default(ItemAvailability);
			int wireValue = source.ReadInt32();
			switch (wireValue)
			{
			case 0:
				itemAvailability = ItemAvailability.Limited;
				break;
			case 1:
				itemAvailability = ItemAvailability.BestMarket;
				break;
			case 2:
				itemAvailability = ItemAvailability.DemiMarket;
				break;
			case 3:
				itemAvailability = ItemAvailability.Rare;
				break;
			case 4:
				itemAvailability = ItemAvailability.Best;
				break;
			case 5: itemAvailability = ItemAvailability.Available; break;
			case 6: itemAvailability = ItemAvailability.Unclaimed; break;
			case 7: itemAvailability = ItemAvailability.Error; break;
			case 8: itemAvailability = ItemAvailability.EventUnClaimed; break;
			case 9: itemAvailability = ItemAvailability.IapUnclaimed; break;
			case 15: itemAvailability = ItemAvailability.Common; break;
			case 16: itemAvailability = ItemAvailability.Buyable; break;
			case 17: itemAvailability = ItemAvailability.Tutorial; break;
			default:
				source.ThrowEnumException(typeof(ItemAvailability), wireValue);
				break;
			}
			return itemAvailability;
		}

		/// <summary>
		/// The wire numbers follow the case order here. A new TradeType needs a matching case
		/// in both this writer and the reader, or it throws.
		/// </summary>
		private static void Write(TradeType value, ProtoWriter dest)
		{
			// Like the ItemAvailability writer, this writes only the value under field 1 of the
			// current message.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			// Gold to Element11 map to 0 to 14 in order, so Element11 is written as 14, and
			// GoldShop to BuyPlayerItem continue from 15 to 29.
			switch (value)
			{
			case TradeType.Gold:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case TradeType.Gems:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case TradeType.EventCoins:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case TradeType.Matter:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case TradeType.Element1:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case TradeType.Element2:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case TradeType.Element3:
				ProtoWriter.WriteInt32(6, dest);
				break;
			case TradeType.Element4:
				ProtoWriter.WriteInt32(7, dest);
				break;
			case TradeType.Element5:
				ProtoWriter.WriteInt32(8, dest);
				break;
			case TradeType.Element6:
				ProtoWriter.WriteInt32(9, dest);
				break;
			case TradeType.Element7:
				ProtoWriter.WriteInt32(10, dest);
				break;
			case TradeType.Element8:
				ProtoWriter.WriteInt32(11, dest);
				break;
			case TradeType.Element9:
				ProtoWriter.WriteInt32(12, dest);
				break;
			case TradeType.Element10:
				ProtoWriter.WriteInt32(13, dest);
				break;
			case TradeType.Element11:
				ProtoWriter.WriteInt32(14, dest);
				break;
			case TradeType.GoldShop: ProtoWriter.WriteInt32(15, dest); break;
			case TradeType.Sell: ProtoWriter.WriteInt32(16, dest); break;
			case TradeType.Trade: ProtoWriter.WriteInt32(17, dest); break;
			case TradeType.Gacha: ProtoWriter.WriteInt32(18, dest); break;
			case TradeType.EvolveCard: ProtoWriter.WriteInt32(19, dest); break;
			case TradeType.SellCard: ProtoWriter.WriteInt32(20, dest); break;
			case TradeType.GuildMemberShop: ProtoWriter.WriteInt32(21, dest); break;
			case TradeType.BuyGuildCard: ProtoWriter.WriteInt32(22, dest); break;
			case TradeType.GuildDonation: ProtoWriter.WriteInt32(23, dest); break;
			case TradeType.Uncategorized: ProtoWriter.WriteInt32(24, dest); break;
			case TradeType.IapInvoice: ProtoWriter.WriteInt32(25, dest); break;
			case TradeType.CollectUnclaimedItem: ProtoWriter.WriteInt32(26, dest); break;
			case TradeType.ConsumeItem: ProtoWriter.WriteInt32(27, dest); break;
			case TradeType.IsIapTransactionIdAlreadyProcessed: ProtoWriter.WriteInt32(28, dest); break;
			case TradeType.BuyPlayerItem: ProtoWriter.WriteInt32(29, dest); break;
			// ClaimItem and GoldBought skip to 45 and 46. The numbers 30 to 44 have no case in
			// either direction, so the reader throws on them.
			case TradeType.ClaimItem: ProtoWriter.WriteInt32(45, dest); break;
			case TradeType.GoldBought: ProtoWriter.WriteInt32(46, dest); break;
			default:
				ProtoWriter.ThrowEnumException(dest, value);
				break;
			}
		}

		/// <summary>
		/// This is the mirror of the TradeType writer. The value argument is ignored, and 0 to 29,
		/// 45 and 46 are the only wire numbers accepted.
		/// </summary>
		private static TradeType Read(TradeType value, ProtoReader source)
		{
			TradeType tradeType = default(TradeType);
			int wireValue = source.ReadInt32();
			switch (wireValue)
			{
			case 0:
				tradeType = TradeType.Gold;
				break;
			case 1:
				tradeType = TradeType.Gems;
				break;
			case 2:
				tradeType = TradeType.EventCoins;
				break;
			case 3:
				tradeType = TradeType.Matter;
				break;
			case 4:
				tradeType = TradeType.Element1;
				break;
			case 5:
				tradeType = TradeType.Element2;
				break;
			case 6:
				tradeType = TradeType.Element3;
				break;
			case 7:
				tradeType = TradeType.Element4;
				break;
			case 8:
				tradeType = TradeType.Element5;
				break;
			case 9:
				tradeType = TradeType.Element6;
				break;
			case 10:
				tradeType = TradeType.Element7;
				break;
			case 11:
				tradeType = TradeType.Element8;
				break;
			case 12:
				tradeType = TradeType.Element9;
				break;
			case 13:
				tradeType = TradeType.Element10;
				break;
			case 14:
				tradeType = TradeType.Element11;
				break;
			case 15: tradeType = TradeType.GoldShop; break;
			case 16: tradeType = TradeType.Sell; break;
			case 17: tradeType = TradeType.Trade; break;
			case 18: tradeType = TradeType.Gacha; break;
			case 19: tradeType = TradeType.EvolveCard; break;
			case 20: tradeType = TradeType.SellCard; break;
			case 21: tradeType = TradeType.GuildMemberShop; break;
			case 22: tradeType = TradeType.BuyGuildCard; break;
			case 23: tradeType = TradeType.GuildDonation; break;
			case 24: tradeType = TradeType.Uncategorized; break;
			case 25: tradeType = TradeType.IapInvoice; break;
			case 26: tradeType = TradeType.CollectUnclaimedItem; break;
			case 27: tradeType = TradeType.ConsumeItem; break;
			case 28: tradeType = TradeType.IsIapTransactionIdAlreadyProcessed; break;
			case 29: tradeType = TradeType.BuyPlayerItem; break;
			case 45: tradeType = TradeType.ClaimItem; break;
			case 46: tradeType = TradeType.GoldBought; break;
			default:
				source.ThrowEnumException(typeof(TradeType), wireValue);
				break;
			}
			return tradeType;
		}

		/// <summary>
		/// Each list is written as a repeated field, with one header and one length-prefixed
		/// sub-message per element: field 1 for cards and field 2 for items. A null list and an
		/// empty list both write nothing, so the reader cannot tell them apart.
		/// </summary>
		private static void Write(TradeItems tradeItems, ProtoWriter dest)
		{
			// Only an exact TradeItems is accepted, because a subclass's extra data would have no
			// field numbers here. ThrowUnexpectedSubtype is called before anything is written.
			if (tradeItems.GetType() != typeof(TradeItems))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TradeItems), tradeItems.GetType());
			}
			List<ClientCard> playerCards = tradeItems.PlayerCards;
			if (playerCards != null)
			{
				foreach (ClientCard current in playerCards)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					// The token records where the length prefix goes, and EndSubItem fills it in.
					// Each StartSubItem must be closed by the matching EndSubItem before the next
					// header is written.
					SubItemToken token = ProtoWriter.StartSubItem(current, dest);
					// Overload resolution picks the ClientCard writer for the body of the
					// sub-message.
					Write(current, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			List<Item> items = tradeItems.Items;
			if (items != null)
			{
				foreach (Item current2 in items)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(current2, dest);
					Write(current2, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}

		/// <summary>
		/// Fields 1 and 2 may arrive in any order and may be interleaved. Entries are appended to
		/// the lists already on the value, so passing an existing TradeItems merges the new entries
		/// into it instead of replacing its contents.
		/// </summary>
		private static TradeItems Read(TradeItems value, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					// The target is created on the first field of any kind, and NoteObject
					// registers it with the reader before any child is read.
					if (value == null)
					{
						value = new TradeItems();
						ProtoReader.NoteObject(value, source);
					}
					List<ClientCard> playerCards = value.PlayerCards;
					// Keeps the original reference so the code can later tell whether a new list
					// was created. An existing list is filled in place and the property is not set
					// again.
					List<ClientCard> originalPlayerCards = playerCards;
					if (playerCards == null)
					{
						playerCards = new List<ClientCard>();
					}
					// Remembers the current field number so the do-while loop below keeps taking
					// entries only while the next header is that same number.
					int cardFieldNumber = source.FieldNumber;
					// Reads a run of adjacent field-1 entries in one pass. For example, the header
					// sequence 1, 1, 2, 1 adds two cards here, then an item, and then a later
					// outer pass appends the third card to the same list, because PlayerCards was
					// set after the first run.
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						// Passing null makes each card a new object rather than merging into an
						// earlier one.
						ClientCard card = Read((ClientCard)null, source);
						ProtoReader.EndSubItem(token, source);
						playerCards.Add(card);
					}
					while (source.TryReadFieldHeader(cardFieldNumber));
					// The property is set only when this pass created the list.
					List<ClientCard> newPlayerCards = (originalPlayerCards == playerCards) ? null : playerCards;
					if (newPlayerCards != null)
					{
						value.PlayerCards = newPlayerCards;
					}
				}
				else if (fieldNumber == 2)
				{
					if (value == null)
					{
						value = new TradeItems();
						ProtoReader.NoteObject(value, source);
					}
					List<Item> items = value.Items;
					List<Item> originalItems = items;
					if (items == null)
					{
						items = new List<Item>();
					}
					// The item list follows the same pattern as the card list: runs of field 2 are
					// read together, and later runs are appended.
					int itemFieldNumber = source.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						Item item = Read((Item)null, source);
						ProtoReader.EndSubItem(token, source);
						items.Add(item);
					}
					while (source.TryReadFieldHeader(itemFieldNumber));
					List<Item> newItems = (originalItems == items) ? null : items;
					if (newItems != null)
					{
						value.Items = newItems;
					}
				}
				else
				{
					// Unknown fields still create the object before they are skipped, so a message
					// that holds only unknown fields returns an empty TradeItems.
					if (value == null)
					{
						value = new TradeItems();
						ProtoReader.NoteObject(value, source);
					}
					source.SkipField();
				}
			}
			// An empty message (the first header read returns 0) also yields a new object when the
			// caller passed null. A non-null value passed in comes back with nothing changed.
			if (value == null)
			{
				value = new TradeItems();
				ProtoReader.NoteObject(value, source);
			}
			return value;
		}

		/// <summary>
		/// Default values are omitted: null strings, the Android store, and a false
		/// PassedLocalVerification write nothing. An empty string is still written, because only
		/// null is skipped.
		/// </summary>
		private static void Write(IapProductInvoice iapProductInvoice, ProtoWriter dest)
		{
			// Only an exact IapProductInvoice is written. Fields 1 to 6 follow, and each is
			// written only if it holds a non-default value.
			if (iapProductInvoice.GetType() != typeof(IapProductInvoice))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(IapProductInvoice), iapProductInvoice.GetType());
			}
			string productId = iapProductInvoice.ProductId;
			if (productId != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(productId, dest);
			}
			IapPurchaseStoreType iapPurchaseStoreType = iapProductInvoice.IapPurchaseStoreType;
			// Android, the default, is never sent. On read, an absent field 2 leaves the property
			// at the new object's initial value.
			if (iapPurchaseStoreType != IapPurchaseStoreType.Android)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				IapPurchaseStoreType iapPurchaseStoreType2 = iapPurchaseStoreType;
				// Google, Apple and Facebook are tested explicitly and write 0, 1 and 2. The rest
				// follow the chain, so SteamStore is written as 8 and Debug as 12. The numbers 9
				// to 11 have no member in either table.
				if (iapPurchaseStoreType2 != IapPurchaseStoreType.Google)
				{
					if (iapPurchaseStoreType2 != IapPurchaseStoreType.Apple)
					{
						if (iapPurchaseStoreType2 != IapPurchaseStoreType.Facebook)
						{
							if (iapPurchaseStoreType2 == IapPurchaseStoreType.Android) { ProtoBuf.ProtoWriter.WriteInt32(3, dest); }
							else if (iapPurchaseStoreType2 == IapPurchaseStoreType.iOs) { ProtoBuf.ProtoWriter.WriteInt32(4, dest); }
							else if (iapPurchaseStoreType2 == IapPurchaseStoreType.ForceIapValidation) { ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
							else if (iapPurchaseStoreType2 == IapPurchaseStoreType.AppleAppStore) { ProtoBuf.ProtoWriter.WriteInt32(6, dest); }
							else if (iapPurchaseStoreType2 == IapPurchaseStoreType.GooglePlay) { ProtoBuf.ProtoWriter.WriteInt32(7, dest); }
							else if (iapPurchaseStoreType2 == IapPurchaseStoreType.SteamStore) { ProtoBuf.ProtoWriter.WriteInt32(8, dest); }
							else if (iapPurchaseStoreType2 == IapPurchaseStoreType.Debug) { ProtoBuf.ProtoWriter.WriteInt32(12, dest); }
							else if (iapPurchaseStoreType2 == IapPurchaseStoreType.OtherAndroidPurchaseMethod) { ProtoBuf.ProtoWriter.WriteInt32(13, dest); }
							else if (iapPurchaseStoreType2 == IapPurchaseStoreType.OtherApplePurchaseMethod) { ProtoBuf.ProtoWriter.WriteInt32(14, dest); }
							else
							ProtoWriter.ThrowEnumException(dest, iapPurchaseStoreType2);
						}
						else
						{
							ProtoWriter.WriteInt32(2, dest);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(1, dest);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(0, dest);
				}
			}
			// TransactionId, Invoice and GooglePurchaseToken go to fields 3, 4 and 6 as
			// length-prefixed UTF-8 strings.
			string transactionId = iapProductInvoice.TransactionId;
			if (transactionId != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(transactionId, dest);
			}
			string invoice = iapProductInvoice.Invoice;
			if (invoice != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(invoice, dest);
			}
			bool passedLocalVerification = iapProductInvoice.PassedLocalVerification;
			// A false value writes nothing, so on read it is simply never assigned.
			if (passedLocalVerification)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(passedLocalVerification, dest);
			}
			string googlePurchaseToken = iapProductInvoice.GooglePurchaseToken;
			if (googlePurchaseToken != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(googlePurchaseToken, dest);
			}
		}

		/// <summary>
		/// Each field number has its own branch in a nested ladder, and each branch creates the
		/// object on demand before assigning. When a field repeats, the last occurrence wins,
		/// because each one overwrites the property.
		/// </summary>
		private static IapProductInvoice Read(IapProductInvoice value, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							if (fieldNumber != 4)
							{
								if (fieldNumber != 5)
								{
									if (fieldNumber != 6)
									{
										if (value == null)
										{
											value = new IapProductInvoice();
											ProtoReader.NoteObject(value, source);
										}
										source.SkipField();
									}
									else
									{
										if (value == null)
										{
											value = new IapProductInvoice();
											ProtoReader.NoteObject(value, source);
										}
										// The property is only assigned when ReadString gives a
										// non-null result, so the object's initial value stays in
										// place otherwise.
										string googlePurchaseToken = source.ReadString();
										if (googlePurchaseToken != null)
										{
											value.GooglePurchaseToken = googlePurchaseToken;
										}
									}
								}
								else
								{
									if (value == null)
									{
										value = new IapProductInvoice();
										ProtoReader.NoteObject(value, source);
									}
									// Field 5 is assigned whatever the wire carries, including
									// false if a peer sends it explicitly.
									bool passedLocalVerification = source.ReadBoolean();
									value.PassedLocalVerification = passedLocalVerification;
								}
							}
							else
							{
								if (value == null)
								{
									value = new IapProductInvoice();
									ProtoReader.NoteObject(value, source);
								}
								string invoice = source.ReadString();
								if (invoice != null)
								{
									value.Invoice = invoice;
								}
							}
						}
						else
						{
							if (value == null)
							{
								value = new IapProductInvoice();
								ProtoReader.NoteObject(value, source);
							}
							string transactionId = source.ReadString();
							if (transactionId != null)
							{
								value.TransactionId = transactionId;
							}
						}
					}
					else
					{
						if (value == null)
						{
							value = new IapProductInvoice();
							ProtoReader.NoteObject(value, source);
						}
						// The wire number is mapped back through the reverse of the writer's
						// table, with 0 to 8 and 12 to 14 accepted.
						IapPurchaseStoreType iapPurchaseStoreType = default(IapPurchaseStoreType);
						int wireValue = source.ReadInt32();
						switch (wireValue)
						{
						case 0:
							iapPurchaseStoreType = IapPurchaseStoreType.Google;
							break;
						case 1:
							iapPurchaseStoreType = IapPurchaseStoreType.Apple;
							break;
						case 2:
							iapPurchaseStoreType = IapPurchaseStoreType.Facebook;
							break;
						case 3: iapPurchaseStoreType = IapPurchaseStoreType.Android; break;
						case 4: iapPurchaseStoreType = IapPurchaseStoreType.iOs; break;
						case 5: iapPurchaseStoreType = IapPurchaseStoreType.ForceIapValidation; break;
						case 6: iapPurchaseStoreType = IapPurchaseStoreType.AppleAppStore; break;
						case 7: iapPurchaseStoreType = IapPurchaseStoreType.GooglePlay; break;
						case 8: iapPurchaseStoreType = IapPurchaseStoreType.SteamStore; break;
						case 12: iapPurchaseStoreType = IapPurchaseStoreType.Debug; break;
						case 13: iapPurchaseStoreType = IapPurchaseStoreType.OtherAndroidPurchaseMethod; break;
						case 14: iapPurchaseStoreType = IapPurchaseStoreType.OtherApplePurchaseMethod; break;
						default:
							// A store number without a case throws and fails the whole invoice.
							source.ThrowEnumException(typeof(IapPurchaseStoreType), wireValue);
							break;
						}
						// Assigned only after the switch, so a number without a case does not
						// reach this line.
						value.IapPurchaseStoreType = iapPurchaseStoreType;
					}
				}
				else
				{
					if (value == null)
					{
						value = new IapProductInvoice();
						ProtoReader.NoteObject(value, source);
					}
					// Field 1, ProductId, is read and kept only when non-null, in the same way as
					// the other string fields.
					string productId = source.ReadString();
					if (productId != null)
					{
						value.ProductId = productId;
					}
				}
			}
			// A message with no fields still produces a new invoice rather than null.
			if (value == null)
			{
				value = new IapProductInvoice();
				ProtoReader.NoteObject(value, source);
			}
			return value;
		}

		/// <summary>
		/// Field 1 is omitted for Purchase, the default. A GachaEntityId of 0 and the Default
		/// preference are omitted as well, so they read
		/// back as whatever a new GachaRequest holds.
		/// </summary>
		private static void Write(GachaRequest gachaRequest, ProtoWriter dest)
		{
			// Three fields are written: the request type in field 1, the entity id in field 2 and
			// the price preference in field 3.
			if (gachaRequest.GetType() != typeof(GachaRequest))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GachaRequest), gachaRequest.GetType());
			}
			GachaRequestType gachaRequestType = gachaRequest.GachaRequestType;
			if (gachaRequestType != GachaRequestType.Purchase)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				GachaRequestType gachaRequestType2 = gachaRequestType;
				// GachaPull is written as 0 and BasicPurchase as 2, through the chain below.
				if (gachaRequestType2 != GachaRequestType.GachaPull)
				{
					if (gachaRequestType2 == GachaRequestType.Purchase) { ProtoBuf.ProtoWriter.WriteInt32(1, dest); }
					else if (gachaRequestType2 == GachaRequestType.BasicPurchase) { ProtoBuf.ProtoWriter.WriteInt32(2, dest); }
					else
					ProtoWriter.ThrowEnumException(dest, gachaRequestType2);
				}
				else
				{
					ProtoWriter.WriteInt32(0, dest);
				}
			}
			// The id is an int64 varint. Under protobuf varint rules, a negative id takes ten
			// bytes on the wire.
			long gachaEntityId = gachaRequest.GachaEntityId;
			if (gachaEntityId != 0L)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt64(gachaEntityId, dest);
			}
			// The wire mapping is Gems = 0 and Free = 1, then the other preferences. Adding one needs
			// a case here and in the reader.
			CurrencyPricePref currencyPricePref = gachaRequest.CurrencyPricePref;
			if (currencyPricePref != CurrencyPricePref.Default)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				CurrencyPricePref currencyPricePref2 = currencyPricePref;
				// Gems and Free are handled first with 0 and 1, and the rest come from the chain,
				// so Hard is written as 4 and UseTickets as 7.
				if (currencyPricePref2 != CurrencyPricePref.Gems)
				{
					if (currencyPricePref2 != CurrencyPricePref.Free)
					{
						if (currencyPricePref2 == CurrencyPricePref.Default) { ProtoBuf.ProtoWriter.WriteInt32(2, dest); }
						else if (currencyPricePref2 == CurrencyPricePref.Alt) { ProtoBuf.ProtoWriter.WriteInt32(3, dest); }
						else if (currencyPricePref2 == CurrencyPricePref.Hard) { ProtoBuf.ProtoWriter.WriteInt32(4, dest); }
						else if (currencyPricePref2 == CurrencyPricePref.Soft) { ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
						else if (currencyPricePref2 == CurrencyPricePref.UsePremium) { ProtoBuf.ProtoWriter.WriteInt32(6, dest); }
						else if (currencyPricePref2 == CurrencyPricePref.UseTickets) { ProtoBuf.ProtoWriter.WriteInt32(7, dest); }
						else
						ProtoWriter.ThrowEnumException(dest, currencyPricePref2);
					}
					else
					{
						ProtoWriter.WriteInt32(1, dest);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(0, dest);
				}
			}
		}

		/// <summary>
		/// The same lazy-creation reader pattern is used here for the three GachaRequest fields.
		/// Unknown numbers are skipped, and a message without field 1 keeps the request type the
		/// new object starts with.
		/// </summary>
		private static GachaRequest Read(GachaRequest value, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							if (value == null)
							{
								value = new GachaRequest();
								ProtoReader.NoteObject(value, source);
							}
							source.SkipField();
						}
						else
						{
							if (value == null)
							{
								value = new GachaRequest();
								ProtoReader.NoteObject(value, source);
							}
							// The reverse table accepts 0 to 7 only.
							CurrencyPricePref currencyPricePref = default(CurrencyPricePref);
							int wireValue = source.ReadInt32();
							switch (wireValue)
							{
							case 0:
								currencyPricePref = CurrencyPricePref.Gems;
								break;
							case 1:
								currencyPricePref = CurrencyPricePref.Free;
								break;
							case 2: currencyPricePref = CurrencyPricePref.Default; break;
							case 3: currencyPricePref = CurrencyPricePref.Alt; break;
							case 4: currencyPricePref = CurrencyPricePref.Hard; break;
							case 5: currencyPricePref = CurrencyPricePref.Soft; break;
							case 6: currencyPricePref = CurrencyPricePref.UsePremium; break;
							case 7: currencyPricePref = CurrencyPricePref.UseTickets; break;
							default:
								source.ThrowEnumException(typeof(CurrencyPricePref), wireValue);
								break;
							}
							value.CurrencyPricePref = currencyPricePref;
						}
					}
					else
					{
						if (value == null)
						{
							value = new GachaRequest();
							ProtoReader.NoteObject(value, source);
						}
						// Any 64-bit value is accepted as it stands, with no range check.
						long gachaEntityId = source.ReadInt64();
						value.GachaEntityId = gachaEntityId;
					}
				}
				else
				{
					if (value == null)
					{
						value = new GachaRequest();
						ProtoReader.NoteObject(value, source);
					}
					GachaRequestType gachaRequestType = default(GachaRequestType);
					// Only the listed numbers are accepted, so a peer sending any other request
					// type fails the whole request.
					int wireValue = source.ReadInt32();
					// The wire number 0 maps back to GachaPull, 1 to Purchase and 2 to
					// BasicPurchase.
					switch (wireValue)
					{
					case 0:
						gachaRequestType = GachaRequestType.GachaPull;
						break;
					case 1: gachaRequestType = GachaRequestType.Purchase; break;
					case 2: gachaRequestType = GachaRequestType.BasicPurchase; break;
					default:
						source.ThrowEnumException(typeof(GachaRequestType), wireValue);
						break;
					}
					value.GachaRequestType = gachaRequestType;
				}
			}
			// An empty message gives a GachaRequest in its initial state.
			if (value == null)
			{
				value = new GachaRequest();
				ProtoReader.NoteObject(value, source);
			}
			return value;
		}

		/// <summary>
		/// Only the GachaResult field is written, as a length-prefixed sub-message in field 1. A
		/// null result produces an empty message.
		/// </summary>
		private static void Write(GachaResponse gachaResponse, ProtoWriter dest)
		{
			if (gachaResponse.GetType() != typeof(GachaResponse))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GachaResponse), gachaResponse.GetType());
			}
			GachaResult gachaResult = gachaResponse.GachaResult;
			if (gachaResult != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(gachaResult, dest);
				// Overload resolution selects the GachaResult writer for the sub-message body,
				// between the StartSubItem and EndSubItem calls.
				Write(gachaResult, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		/// <summary>
		/// Unknown fields are skipped, and field 1 is read as a nested GachaResult.
		/// </summary>
		private static GachaResponse Read(GachaResponse value, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				if (fieldNumber != 1)
				{
					if (value == null)
					{
						value = new GachaResponse();
						ProtoReader.NoteObject(value, source);
					}
					source.SkipField();
				}
				else
				{
					if (value == null)
					{
						value = new GachaResponse();
						ProtoReader.NoteObject(value, source);
					}
					// The current GachaResult, if there is one, is passed to the GachaResult
					// reader rather than null, so what that reader does with an existing instance
					// decides whether a repeated field 1 merges or replaces.
					GachaResult gachaResult = value.GachaResult;
					SubItemToken token = ProtoReader.StartSubItem(source);
					GachaResult gachaResult2 = Read(gachaResult, source);
					ProtoReader.EndSubItem(token, source);
					// The property is assigned only when the nested reader returns an object.
					if (gachaResult2 != null)
					{
						value.GachaResult = gachaResult2;
					}
				}
			}
			if (value == null)
			{
				value = new GachaResponse();
				ProtoReader.NoteObject(value, source);
			}
			return value;
		}

		/// <summary>
		/// Seven fields are written in order, each skipped at its default: a null string, Currency,
		/// the zero ItemType, Available, or a zero quantity.
		/// </summary>
		private static void Write(PlayerItemDef playerItemDef, ProtoWriter dest)
		{
			if (playerItemDef.GetType() != typeof(PlayerItemDef))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(PlayerItemDef), playerItemDef.GetType());
			}
			string id = playerItemDef.Id;
			if (id != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(id, dest);
			}
			PlayerItemType playerItemType = playerItemDef.PlayerItemType;
			// Card is written as 0, Item as 1, Catalysts as 5, NotOwned as 6 and Owned as 7. The
			// numbers 3 and 4 are not produced by this table.
			if (playerItemType != PlayerItemType.Currency)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				PlayerItemType playerItemType2 = playerItemType;
				if (playerItemType2 != PlayerItemType.Card)
				{
					if (playerItemType2 != PlayerItemType.Item)
					{
						if (playerItemType2 == PlayerItemType.Currency) { ProtoBuf.ProtoWriter.WriteInt32(2, dest); }
						else if (playerItemType2 == PlayerItemType.Catalysts) { ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
						else if (playerItemType2 == PlayerItemType.NotOwned) { ProtoBuf.ProtoWriter.WriteInt32(6, dest); }
						else if (playerItemType2 == PlayerItemType.Owned) { ProtoBuf.ProtoWriter.WriteInt32(7, dest); }
						else
						ProtoWriter.ThrowEnumException(dest, playerItemType2);
					}
					else
					{
						ProtoWriter.WriteInt32(1, dest);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(0, dest);
				}
			}
			// ItemType is written as its raw integer with no mapping table. Only the enum's values are
			// accepted, and 0 is omitted as the default. Example: an ItemType whose value is 7 is
			// sent as varint 7, so renumbering the enum changes the wire form.
			ItemType itemType = playerItemDef.ItemType;
			if (itemType != default(ItemType))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				int itemTypeValue = (int)itemType;
				// Negative values throw. Values from 0 to 24 and from 25 up to the numeric value
				// of TicketQuest pass through unchanged, and anything above that throws. Both
				// accepting branches write the same number.
				if (itemTypeValue >= 0 && itemTypeValue <= 24)
				{
					ProtoWriter.WriteInt32(itemTypeValue, dest);
				}
				else if (itemTypeValue > 24 && itemTypeValue <= (int)ItemType.TicketQuest)
				{
					ProtoWriter.WriteInt32(itemTypeValue, dest);
				}
				else
				{
					ProtoWriter.ThrowEnumException(dest, itemType);
				}
			}
			// The mapping is the same as the standalone ItemAvailability writer, but here it is
			// carried in field 4. Available, the default, is omitted.
			ItemAvailability itemAvailability = playerItemDef.ItemAvailability;
			if (itemAvailability != ItemAvailability.Available)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ItemAvailability itemAvailability2 = itemAvailability;
				if (itemAvailability2 != ItemAvailability.Limited)
				{
					if (itemAvailability2 != ItemAvailability.BestMarket)
					{
						if (itemAvailability2 != ItemAvailability.DemiMarket)
						{
							if (itemAvailability2 != ItemAvailability.Rare)
							{
								if (itemAvailability2 != ItemAvailability.Best)
								{
									if (itemAvailability2 == ItemAvailability.Available) { ProtoBuf.ProtoWriter.WriteInt32(5, dest); }
									else if (itemAvailability2 == ItemAvailability.Unclaimed) { ProtoBuf.ProtoWriter.WriteInt32(6, dest); }
									else if (itemAvailability2 == ItemAvailability.Error) { ProtoBuf.ProtoWriter.WriteInt32(7, dest); }
									else if (itemAvailability2 == ItemAvailability.EventUnClaimed) { ProtoBuf.ProtoWriter.WriteInt32(8, dest); }
									else if (itemAvailability2 == ItemAvailability.IapUnclaimed) { ProtoBuf.ProtoWriter.WriteInt32(9, dest); }
									else if (itemAvailability2 == ItemAvailability.Common) { ProtoBuf.ProtoWriter.WriteInt32(15, dest); }
									else if (itemAvailability2 == ItemAvailability.Buyable) { ProtoBuf.ProtoWriter.WriteInt32(16, dest); }
									else if (itemAvailability2 == ItemAvailability.Tutorial) { ProtoBuf.ProtoWriter.WriteInt32(17, dest); }
									else
									ProtoWriter.ThrowEnumException(dest, itemAvailability2);
								}
								else
								{
									ProtoWriter.WriteInt32(4, dest);
								}
							}
							else
							{
								ProtoWriter.WriteInt32(3, dest);
							}
						}
						else
						{
							ProtoWriter.WriteInt32(2, dest);
						}
					}
					else
					{
						ProtoWriter.WriteInt32(1, dest);
					}
				}
				else
				{
					ProtoWriter.WriteInt32(0, dest);
				}
			}
			// AvailabilityId and AbilityId go to fields 5 and 6 only when non-null, so an empty
			// string is still sent.
			string availabilityId = playerItemDef.AvailabilityId;
			if (availabilityId != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(availabilityId, dest);
			}
			string abilityId = playerItemDef.AbilityId;
			if (abilityId != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(abilityId, dest);
			}
			// Quantity is a plain int32 varint in field 7, and zero is omitted. Under protobuf
			// rules, a negative quantity is encoded as a ten-byte varint.
			int quantity = playerItemDef.Quantity;
			if (quantity != 0)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(quantity, dest);
			}
		}
    }
