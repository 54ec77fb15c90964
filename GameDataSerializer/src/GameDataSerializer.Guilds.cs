/*
 * Hand-written protobuf-net serialization for guild headquarters requests and responses, guild
 * search results and a standalone member-query enum. Each Write overload emits its fields in
 * ascending number order and omits null references and zero or default values. Each Read overload
 * loops over field headers and creates its object lazily, or fills in an instance passed by the
 * caller. Nested messages (the request and the headquarters data inside a response, each guild in
 * a search result, each furniture item) are wrapped in StartSubItem/EndSubItem, so the nested
 * Write or Read must run between that pair on the same writer or reader. Enum values pass through
 * explicit switches in both directions, and a number that matches no listed member throws.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using MeldaRa;

public sealed partial class GameDataSerializer : TypeModel {
  /// <summary>
  /// Emits at most three varint fields: 1 for the request type, 2 for the furniture type and 3 for
  /// the furniture id. Each is skipped when it holds the zero-valued enum member or 0. For example,
  /// a request with a non-default request type, the default furniture type and id 5 produces only
  /// fields 1 and 3. obj must not be null, because GetType is called on it first.
  /// </summary>
  static void Write(GuildHqRequest obj, ProtoWriter writer){
    // Only the exact type is accepted. No subtype fields are defined, so a derived instance would
    // lose its extra state and is rejected instead.
    if (obj.GetType()!=typeof(GuildHqRequest)) ThrowUnexpectedSubtype(typeof(GuildHqRequest),obj.GetType());
    { GuildHqRequestType requestType = obj.GuildHqRequestType;
      // The default enum value is not written, and an absent field reads back as the default. The
      // round trip still holds.
      if (requestType!=default(GuildHqRequestType)){ ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      // The switch writes the same integer a plain cast would. Its effect is to reject an integer
      // cast to the enum that matches no listed member. The field header has already been written
      // when that throws, so the partial output has to be discarded.
      switch (requestType) {
        case GuildHqRequestType.Exterior: ProtoWriter.WriteInt32((int)GuildHqRequestType.Exterior, writer); break;
        case GuildHqRequestType.Interior: ProtoWriter.WriteInt32((int)GuildHqRequestType.Interior, writer); break;
        case GuildHqRequestType.UpgradeFurniture: ProtoWriter.WriteInt32((int)GuildHqRequestType.UpgradeFurniture, writer); break;
        case GuildHqRequestType.QueryGuildHqData: ProtoWriter.WriteInt32((int)GuildHqRequestType.QueryGuildHqData, writer); break;
        case GuildHqRequestType.Promote: ProtoWriter.WriteInt32((int)GuildHqRequestType.Promote, writer); break;
        case GuildHqRequestType.Demote: ProtoWriter.WriteInt32((int)GuildHqRequestType.Demote, writer); break;
        case GuildHqRequestType.GetAll: ProtoWriter.WriteInt32((int)GuildHqRequestType.GetAll, writer); break;
        default: ProtoWriter.ThrowEnumException(writer, requestType); break; }}}
    { GuildHqFurnitureType furnitureType = obj.GuildHqFurnitureType;
      // The furniture type follows the same rule as the request type: the header goes out only for
      // a non-zero member, and unlisted values throw after the header is written.
      if (furnitureType!=default(GuildHqFurnitureType)){ ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      switch (furnitureType) {
        case GuildHqFurnitureType.AncientArray: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.AncientArray, writer); break;
        case GuildHqFurnitureType.AnnouncementBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.AnnouncementBoard, writer); break;
        case GuildHqFurnitureType.BossHall: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BossHall, writer); break;
        case GuildHqFurnitureType.Castle: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Castle, writer); break;
        case GuildHqFurnitureType.ClassInstructor: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ClassInstructor, writer); break;
        case GuildHqFurnitureType.ConferenceRoom: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ConferenceRoom, writer); break;
        case GuildHqFurnitureType.Fountain: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Fountain, writer); break;
        case GuildHqFurnitureType.InteriorEnvironment: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.InteriorEnvironment, writer); break;
        case GuildHqFurnitureType.MapBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MapBoard, writer); break;
        case GuildHqFurnitureType.MasterMarkerStone: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MasterMarkerStone, writer); break;
        case GuildHqFurnitureType.MeetingTable: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.MeetingTable, writer); break;
        case GuildHqFurnitureType.Trophy: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Trophy, writer); break;
        case GuildHqFurnitureType.WeaponSibyl: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WeaponSibyl, writer); break;
        case GuildHqFurnitureType.WoughfLumber: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WoughfLumber, writer); break;
        case GuildHqFurnitureType.FloorRug: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.FloorRug, writer); break;
        case GuildHqFurnitureType.ConferenceTable: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ConferenceTable, writer); break;
        case GuildHqFurnitureType.BullitenBoard: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BullitenBoard, writer); break;
        case GuildHqFurnitureType.Plant: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Plant, writer); break;
        case GuildHqFurnitureType.Cabinet: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Cabinet, writer); break;
        case GuildHqFurnitureType.Couch: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Couch, writer); break;
        case GuildHqFurnitureType.Desk: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Desk, writer); break;
        case GuildHqFurnitureType.HangingLamp: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.HangingLamp, writer); break;
        case GuildHqFurnitureType.VendingMachine: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.VendingMachine, writer); break;
        case GuildHqFurnitureType.Computer: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Computer, writer); break;
        case GuildHqFurnitureType.Kitchen: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Kitchen, writer); break;
        case GuildHqFurnitureType.TrashCans: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.TrashCans, writer); break;
        case GuildHqFurnitureType.BambooGarden: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BambooGarden, writer); break;
        case GuildHqFurnitureType.StarterNpc: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.StarterNpc, writer); break;
        case GuildHqFurnitureType.ClassicGuildHq: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ClassicGuildHq, writer); break;
        case GuildHqFurnitureType.Chair: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Chair, writer); break;
        case GuildHqFurnitureType.Table: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Table, writer); break;
        case GuildHqFurnitureType.CrestFlag: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.CrestFlag, writer); break;
        case GuildHqFurnitureType.Chest: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Chest, writer); break;
        case GuildHqFurnitureType.GuildNpc: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GuildNpc, writer); break;
        case GuildHqFurnitureType.GuildFurnace: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GuildFurnace, writer); break;
        case GuildHqFurnitureType.WallLight: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.WallLight, writer); break;
        case GuildHqFurnitureType.ColoredFlag: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.ColoredFlag, writer); break;
        case GuildHqFurnitureType.GoldenFlag: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GoldenFlag, writer); break;
        case GuildHqFurnitureType.Carpet: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Carpet, writer); break;
        case GuildHqFurnitureType.Table2: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Table2, writer); break;
        case GuildHqFurnitureType.BannerFire: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.BannerFire, writer); break;
        case GuildHqFurnitureType.GameCampus: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.GameCampus, writer); break;
        case GuildHqFurnitureType.Raid: ProtoWriter.WriteInt32((int)GuildHqFurnitureType.Raid, writer); break;
        default: ProtoWriter.ThrowEnumException(writer, furnitureType); break; }}}
    { int furnitureId = obj.FurnitureId;
      // A negative id is still non-zero and is written. Read assigns field 3 without any check, so
      // any int32 round-trips.
      if (furnitureId!=0){ ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(furnitureId, writer); }}
  }
  /// <summary>
  /// When an existing instance is passed in, only the fields present in the stream are overwritten.
  /// For example, an instance holding FurnitureId 7, read from a stream that carries only field 1,
  /// keeps FurnitureId 7 and gets the new request type. Fields may arrive in any order, and a
  /// repeated field number leaves the last value read.
  /// </summary>
  static GuildHqRequest Read(GuildHqRequest obj, ProtoReader reader){
    // The object is created lazily on the first field and registered with NoteObject for the
    // reader's reference tracking. Unknown field numbers are skipped, not rejected.
    int field; while((field=reader.ReadFieldHeader())>0) switch(field) { default: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqRequest(),reader); reader.SkipField(); break;
    // requestType starts at the default only so it is definitely assigned. In protobuf-net,
    // ThrowEnumException throws, so the property is set only from a matched case.
    case 1: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqRequest(),reader); { int value=reader.ReadInt32(); GuildHqRequestType requestType=default(GuildHqRequestType); switch (value) {
      case (int)GuildHqRequestType.Exterior: requestType=GuildHqRequestType.Exterior;break;
      case (int)GuildHqRequestType.Interior: requestType=GuildHqRequestType.Interior;break;
      case (int)GuildHqRequestType.UpgradeFurniture: requestType = GuildHqRequestType.UpgradeFurniture; break;
      case (int)GuildHqRequestType.QueryGuildHqData: requestType = GuildHqRequestType.QueryGuildHqData; break;
      case (int)GuildHqRequestType.Promote: requestType = GuildHqRequestType.Promote; break;
      case (int)GuildHqRequestType.Demote: requestType = GuildHqRequestType.Demote; break;
      case (int)GuildHqRequestType.GetAll: requestType = GuildHqRequestType.GetAll; break;
      // An unknown number throws instead of being stored as a raw cast. Adding an enum member
      // therefore needs a case in both Write and Read, or the new value fails in one direction.
      default: reader.ThrowEnumException(typeof(GuildHqRequestType), value); break; } obj.GuildHqRequestType = requestType;} break;
    // Field 2 maps the raw int back to a furniture member the same way as field 1. The value is
    // read and validated before it is stored, so a throwing value leaves the property's earlier
    // value unchanged.
    case 2: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqRequest(),reader); { int value=reader.ReadInt32(); GuildHqFurnitureType furnitureType=default(GuildHqFurnitureType); switch (value) {
      case (int)GuildHqFurnitureType.AncientArray: furnitureType=GuildHqFurnitureType.AncientArray;break;
      case (int)GuildHqFurnitureType.AnnouncementBoard: furnitureType=GuildHqFurnitureType.AnnouncementBoard;break;
      case (int)GuildHqFurnitureType.BossHall: furnitureType=GuildHqFurnitureType.BossHall;break;
      case (int)GuildHqFurnitureType.Castle: furnitureType=GuildHqFurnitureType.Castle;break;
      case (int)GuildHqFurnitureType.ClassInstructor: furnitureType=GuildHqFurnitureType.ClassInstructor;break;
      case (int)GuildHqFurnitureType.ConferenceRoom: furnitureType=GuildHqFurnitureType.ConferenceRoom;break;
      case (int)GuildHqFurnitureType.Fountain: furnitureType=GuildHqFurnitureType.Fountain;break;
      case (int)GuildHqFurnitureType.InteriorEnvironment: furnitureType=GuildHqFurnitureType.InteriorEnvironment;break;
      case (int)GuildHqFurnitureType.MapBoard: furnitureType=GuildHqFurnitureType.MapBoard;break;
      case (int)GuildHqFurnitureType.MasterMarkerStone: furnitureType=GuildHqFurnitureType.MasterMarkerStone;break;
      case (int)GuildHqFurnitureType.MeetingTable: furnitureType=GuildHqFurnitureType.MeetingTable;break;
      case (int)GuildHqFurnitureType.Trophy: furnitureType=GuildHqFurnitureType.Trophy;break;
      case (int)GuildHqFurnitureType.WeaponSibyl: furnitureType=GuildHqFurnitureType.WeaponSibyl;break;
      case (int)GuildHqFurnitureType.WoughfLumber: furnitureType=GuildHqFurnitureType.WoughfLumber;break;
      case (int)GuildHqFurnitureType.FloorRug: furnitureType = GuildHqFurnitureType.FloorRug; break;
      case (int)GuildHqFurnitureType.ConferenceTable: furnitureType = GuildHqFurnitureType.ConferenceTable; break;
      case (int)GuildHqFurnitureType.BullitenBoard: furnitureType = GuildHqFurnitureType.BullitenBoard; break;
      case (int)GuildHqFurnitureType.Plant: furnitureType = GuildHqFurnitureType.Plant; break;
      case (int)GuildHqFurnitureType.Cabinet: furnitureType = GuildHqFurnitureType.Cabinet; break;
      case (int)GuildHqFurnitureType.Couch: furnitureType = GuildHqFurnitureType.Couch; break;
      case (int)GuildHqFurnitureType.Desk: furnitureType = GuildHqFurnitureType.Desk; break;
      case (int)GuildHqFurnitureType.HangingLamp: furnitureType = GuildHqFurnitureType.HangingLamp; break;
      case (int)GuildHqFurnitureType.VendingMachine: furnitureType = GuildHqFurnitureType.VendingMachine; break;
      case (int)GuildHqFurnitureType.Computer: furnitureType = GuildHqFurnitureType.Computer; break;
      case (int)GuildHqFurnitureType.Kitchen: furnitureType = GuildHqFurnitureType.Kitchen; break;
      case (int)GuildHqFurnitureType.TrashCans: furnitureType = GuildHqFurnitureType.TrashCans; break;
      case (int)GuildHqFurnitureType.BambooGarden: furnitureType = GuildHqFurnitureType.BambooGarden; break;
      case (int)GuildHqFurnitureType.StarterNpc: furnitureType = GuildHqFurnitureType.StarterNpc; break;
      case (int)GuildHqFurnitureType.ClassicGuildHq: furnitureType = GuildHqFurnitureType.ClassicGuildHq; break;
      case (int)GuildHqFurnitureType.Chair: furnitureType = GuildHqFurnitureType.Chair; break;
      case (int)GuildHqFurnitureType.Table: furnitureType = GuildHqFurnitureType.Table; break;
      case (int)GuildHqFurnitureType.CrestFlag: furnitureType = GuildHqFurnitureType.CrestFlag; break;
      case (int)GuildHqFurnitureType.Chest: furnitureType = GuildHqFurnitureType.Chest; break;
      case (int)GuildHqFurnitureType.GuildNpc: furnitureType = GuildHqFurnitureType.GuildNpc; break;
      case (int)GuildHqFurnitureType.GuildFurnace: furnitureType = GuildHqFurnitureType.GuildFurnace; break;
      case (int)GuildHqFurnitureType.WallLight: furnitureType = GuildHqFurnitureType.WallLight; break;
      case (int)GuildHqFurnitureType.ColoredFlag: furnitureType = GuildHqFurnitureType.ColoredFlag; break;
      case (int)GuildHqFurnitureType.GoldenFlag: furnitureType = GuildHqFurnitureType.GoldenFlag; break;
      case (int)GuildHqFurnitureType.Carpet: furnitureType = GuildHqFurnitureType.Carpet; break;
      case (int)GuildHqFurnitureType.Table2: furnitureType = GuildHqFurnitureType.Table2; break;
      case (int)GuildHqFurnitureType.BannerFire: furnitureType = GuildHqFurnitureType.BannerFire; break;
      case (int)GuildHqFurnitureType.GameCampus: furnitureType = GuildHqFurnitureType.GameCampus; break;
      case (int)GuildHqFurnitureType.Raid: furnitureType = GuildHqFurnitureType.Raid; break;
      // Same rule as the request type. A furniture value missing from this switch throws on read,
      // even if Write accepts it.
      default: reader.ThrowEnumException(typeof(GuildHqFurnitureType), value); break; } obj.GuildHqFurnitureType = furnitureType;} break;
    // No range check is done. A zero id is indistinguishable from an absent one, since Write omits
    // zero.
    case 3: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqRequest(),reader); { int value=reader.ReadInt32(); obj.FurnitureId = value;} break;
    }
    // An empty message still yields a fresh instance, so Read never returns null here.
    if(obj==null) ProtoReader.NoteObject(obj=new GuildHqRequest(),reader);
    // Callers such as the GuildHqResponse reader pass the result straight to the property setter,
    // which relies on a non-null return.
    return obj;
  }
  /// <summary>
  /// Writes a single enum value as varint field 1. Unlike the message writers, it has no default
  /// check, so every valid member, including whichever is zero, costs a header and a value.
  /// </summary>
  static void Write(GuildMemberQueryType queryType, ProtoWriter writer){
    // The header is written even for the default value. This differs from the message writers,
    // which omit default fields.
    ProtoWriter.WriteFieldHeader(1, WireType.Variant,writer);
    // As in the message writers, an integer that matches no listed member throws after the header
    // has already been written.
    switch(queryType)
    { case GuildMemberQueryType.Current: ProtoWriter.WriteInt32((int)GuildMemberQueryType.Current, writer); break;
      case GuildMemberQueryType.Members: ProtoWriter.WriteInt32((int)GuildMemberQueryType.Members, writer); break;
      case GuildMemberQueryType.QuitMembers: ProtoWriter.WriteInt32((int)GuildMemberQueryType.QuitMembers, writer); break;
      case GuildMemberQueryType.None: ProtoWriter.WriteInt32((int)GuildMemberQueryType.None, writer); break;
      case GuildMemberQueryType.Mine: ProtoWriter.WriteInt32((int)GuildMemberQueryType.Mine, writer); break;
      case GuildMemberQueryType.Theirs: ProtoWriter.WriteInt32((int)GuildMemberQueryType.Theirs, writer); break;
      case GuildMemberQueryType.AllMembers: ProtoWriter.WriteInt32((int)GuildMemberQueryType.AllMembers, writer); break;
      case GuildMemberQueryType.OnlineFirst: ProtoWriter.WriteInt32((int)GuildMemberQueryType.OnlineFirst, writer); break;
      default: ProtoWriter.ThrowEnumException(writer, queryType); break; }
  }
  /// <summary>
  /// The queryType argument is ignored; the result comes only from the stream. The field header
  /// must already have been consumed. Unlike Write, this reads just the bare varint.
  /// </summary>
  static GuildMemberQueryType Read(GuildMemberQueryType queryType, ProtoReader reader){
    // result is assigned by exactly one matching case. The initial default only satisfies definite
    // assignment, because the default branch throws instead of falling through with it.
    GuildMemberQueryType result=default(GuildMemberQueryType); int value=reader.ReadInt32(); switch (value) {
      case (int)GuildMemberQueryType.Current: result=GuildMemberQueryType.Current;break;
      case (int)GuildMemberQueryType.Members: result=GuildMemberQueryType.Members;break;
      case (int)GuildMemberQueryType.QuitMembers: result=GuildMemberQueryType.QuitMembers;break;
      case (int)GuildMemberQueryType.None: result = GuildMemberQueryType.None; break;
      case (int)GuildMemberQueryType.Mine: result = GuildMemberQueryType.Mine; break;
      case (int)GuildMemberQueryType.Theirs: result = GuildMemberQueryType.Theirs; break;
      case (int)GuildMemberQueryType.AllMembers: result = GuildMemberQueryType.AllMembers; break;
      case (int)GuildMemberQueryType.OnlineFirst: result = GuildMemberQueryType.OnlineFirst; break;
      default: reader.ThrowEnumException(typeof(GuildMemberQueryType), value); break; }
    return result;
  }
  /// <summary>
  /// Writes up to eight fields in ascending order. For example, a guild with only Name set to "A"
  /// and MemberCount set to 3 produces field 2 as a length-delimited string and field 11 as a
  /// varint, with nothing for the id, points or rank.
  /// </summary>
  static void Write(ClientGuild obj, ProtoWriter writer){
    if (obj.GetType()!=typeof(ClientGuild)) ThrowUnexpectedSubtype(typeof(ClientGuild),obj.GetType());
    { string id = obj.Id;
      // Only null is omitted. An empty string is written as a zero-length field and reads back as
      // empty, not null.
      if (id!=null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(id, writer); }}
    { string name = obj.Name;
      if (name!=null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(name, writer); }}
    { string description = obj.Description;
      // Description is field 3 and follows the same null-only omission as the id and name.
      if (description!=null) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        ProtoWriter.WriteString(description, writer); }}
    { string createdAt = obj.CreatedAt;
      // ClientGuild uses field numbers 1, 2, 3, 6, 8, 9, 10 and 11. Numbers 4, 5 and 7 fall to the
      // skip branch on read. Each number must match between Write and Read.
      if (createdAt!=null) { ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        ProtoWriter.WriteString(createdAt, writer); }}
    { string ownerShortId = obj.OwnerShortId;
      // OwnerShortId is field 8 and follows the same null-only omission. Field 7 stays unused
      // between it and CreatedAt.
      if (ownerShortId!=null) { ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
        ProtoWriter.WriteString(ownerShortId, writer); }}
    { int guildPoints = obj.GuildPoints;
      // Negative ints still round-trip. On the wire, though, an int32 varint is sign-extended to
      // 64 bits and costs ten bytes.
      if (guildPoints!=0){ ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer); ProtoWriter.WriteInt32(guildPoints, writer); }}
    { double rank = obj.Rank;
      // A zero rank is omitted. Because -0.0 == 0d, negative zero is also dropped and reads back
      // as +0.0. Nonzero values take a fixed 8 bytes.
      if (rank!=0d){ ProtoWriter.WriteFieldHeader(10, WireType.Fixed64, writer); ProtoWriter.WriteDouble(rank, writer); }}
    { int memberCount = obj.MemberCount;
      // MemberCount is written as field 11 under the same zero-omission and sign-extension rules
      // as GuildPoints.
      if (memberCount!=0){ ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer); ProtoWriter.WriteInt32(memberCount, writer); }}
  }
  /// <summary>
  /// String fields are assigned only when non-null, but numeric fields overwrite unconditionally.
  /// An explicitly encoded 0 from another writer therefore replaces an existing value, while an
  /// absent field keeps it.
  /// </summary>
  static ClientGuild Read(ClientGuild obj, ProtoReader reader){
    int field; while((field=reader.ReadFieldHeader())>0) switch(field) { default: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); reader.SkipField(); break;
    // A null read leaves the existing value untouched, which keeps merge semantics when obj was
    // passed in.
    case 1: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); { string text=reader.ReadString(); if (text != null) obj.Id = text;} break;
    case 2: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); { string text=reader.ReadString(); if (text != null) obj.Name = text;} break;
    case 3: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); { string text=reader.ReadString(); if (text != null) obj.Description = text;} break;
    case 6: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); { string text=reader.ReadString(); if (text != null) obj.CreatedAt = text;} break;
    case 8: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); { string text=reader.ReadString(); if (text != null) obj.OwnerShortId = text;} break;
    // Field 9 replaces GuildPoints with whatever int32 arrives. For example, the ten-byte encoding
    // of -1 reads back as -1.
    case 9: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); { int value=reader.ReadInt32(); obj.GuildPoints = value;} break;
    // ReadDouble consumes the 8 fixed bytes written under Fixed64. NaN compares unequal to 0d, so
    // the writer emits it and it is restored here.
    case 10: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); { double value=reader.ReadDouble(); obj.Rank = value;} break;
    case 11: if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader); { int value=reader.ReadInt32(); obj.MemberCount = value;} break;
    }
    if(obj==null) ProtoReader.NoteObject(obj=new ClientGuild(),reader);
    return obj;
  }
  /// <summary>
  /// The guild list is written as a repeated field: every element gets its own field-1 header and
  /// length prefix, in list order, with no packed form.
  /// </summary>
  static void Write(GuildSearchResult obj, ProtoWriter writer){
    if (obj.GetType()!=typeof(GuildSearchResult)) ThrowUnexpectedSubtype(typeof(GuildSearchResult),obj.GetType());
    { List<ClientGuild> guilds = obj.Guilds;
      // Null and empty lists both write nothing. Elements must be non-null, because each one is
      // written through Write, which calls GetType.
      if (guilds!=null) { foreach (ClientGuild guild in guilds) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // The token from StartSubItem must be passed to EndSubItem so the nested message gets its
        // length prefix. A token belongs to exactly one sub-item.
        SubItemToken token=ProtoWriter.StartSubItem(guild, writer); Write(guild, writer); ProtoWriter.EndSubItem(token, writer); }}}
  }
  /// <summary>
  /// Builds Guilds from repeated field-1 sub-messages. A fresh ClientGuild is read for each one and
  /// appended.
  /// </summary>
  static GuildSearchResult Read(GuildSearchResult obj, ProtoReader reader){
    int field; while((field=reader.ReadFieldHeader())>0) switch(field) { default: if(obj==null) ProtoReader.NoteObject(obj=new GuildSearchResult(),reader); reader.SkipField(); break;
    // Starting from obj.Guilds keeps existing entries. For example, a list already holding 2
    // guilds, read with 3 more on the wire, ends with 5 in the same list object.
    case 1: if(obj==null) ProtoReader.NoteObject(obj=new GuildSearchResult(),reader); { List<ClientGuild> list=obj.Guilds;
      // original remembers what the property held so the code can later tell whether list was
      // created here or reused.
      List<ClientGuild> original=list; if (list==null) { list=new List<ClientGuild>(); }
      // The field number is captured so TryReadFieldHeader consumes the next header only when it
      // repeats this field. Any other field is left for the outer loop.
      int fieldNumber=reader.FieldNumber;
      // Each item is read with a null target, so it is always a new ClientGuild and is never
      // merged into an existing element.
      do { List<ClientGuild> target=list;
        // The loop consumes consecutive field-1 items in one pass. A later, non-adjacent field 1
        // re-enters this case and appends to the same list, which is now set on obj, so no earlier
        // items are lost.
        SubItemToken token=ProtoReader.StartSubItem(reader); ClientGuild item=Read((ClientGuild)null, reader); ProtoReader.EndSubItem(token, reader); target.Add(item); } while(reader.TryReadFieldHeader(fieldNumber));
      // The list is only assigned back when a new one was created. If the property already held a
      // list, items were appended to it in place and the setter is not called. After a round trip,
      // an empty list comes back as null, because the writer emits nothing for it.
      original = original == list ? null : list; if (original!=null) obj.Guilds = original;} break;
    }
    if(obj==null) ProtoReader.NoteObject(obj=new GuildSearchResult(),reader);
    return obj;
  }
  /// <summary>
  /// Writes the optional nested request as field 1, the response type as field 2, the optional
  /// nested headquarters data as field 3 and the funds as field 4. Null sub-messages and zero or
  /// default values are omitted.
  /// </summary>
  static void Write(GuildHqResponse obj, ProtoWriter writer){
    if (obj.GetType()!=typeof(GuildHqResponse)) ThrowUnexpectedSubtype(typeof(GuildHqResponse),obj.GetType());
    { GuildHqRequest request = obj.GuildHqRequest;
      // The request is nested as a length-delimited sub-message, and the reader expects field 1 in
      // that form.
      if (request!=null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token=ProtoWriter.StartSubItem(request, writer); Write(request, writer); ProtoWriter.EndSubItem(token, writer); }}
    { GuildHqResponseType responseType = obj.GuildHqResponseType;
      // The response type is skipped only for its zero-valued member. Every other listed member is
      // written, including the one named Default.
      if (responseType!=default(GuildHqResponseType)){ ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      // This switch must list the same members as the case-2 switch in Read. A member missing here
      // throws on write, and one missing there throws on read.
      switch (responseType) {
        case GuildHqResponseType.Success: ProtoWriter.WriteInt32((int)GuildHqResponseType.Success, writer); break;
        case GuildHqResponseType.DuplicateAction: ProtoWriter.WriteInt32((int)GuildHqResponseType.DuplicateAction, writer); break;
        case GuildHqResponseType.NonExistentAction: ProtoWriter.WriteInt32((int)GuildHqResponseType.NonExistentAction, writer); break;
        case GuildHqResponseType.InsufficientFunds: ProtoWriter.WriteInt32((int)GuildHqResponseType.InsufficientFunds, writer); break;
        case GuildHqResponseType.InsufficientLevel: ProtoWriter.WriteInt32((int)GuildHqResponseType.InsufficientLevel, writer); break;
        case GuildHqResponseType.NotCorrectRank: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotCorrectRank, writer); break;
        case GuildHqResponseType.NotEnoughFunds: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotEnoughFunds, writer); break;
        case GuildHqResponseType.NotHighEnoughLevel: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotHighEnoughLevel, writer); break;
        case GuildHqResponseType.MaxLevel: ProtoWriter.WriteInt32((int)GuildHqResponseType.MaxLevel, writer); break;
        case GuildHqResponseType.NotAuthorized: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotAuthorized, writer); break;
        case GuildHqResponseType.NotAdvancedEnough: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotAdvancedEnough, writer); break;
        case GuildHqResponseType.NotEnoughGold: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotEnoughGold, writer); break;
        case GuildHqResponseType.NotEnoughGuildFunds: ProtoWriter.WriteInt32((int)GuildHqResponseType.NotEnoughGuildFunds, writer); break;
        case GuildHqResponseType.Default: ProtoWriter.WriteInt32((int)GuildHqResponseType.Default, writer); break;
        case GuildHqResponseType.SuccessGetGuildHqFurniture: ProtoWriter.WriteInt32((int)GuildHqResponseType.SuccessGetGuildHqFurniture, writer); break;
        default: ProtoWriter.ThrowEnumException(writer, responseType); break; }}}
    { GuildHqData data = obj.GuildHqData;
      // The data's own Write emits its level and furniture items inside this length-delimited
      // block, and the token closes it with the correct length.
      if (data!=null) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); SubItemToken token=ProtoWriter.StartSubItem(data, writer); Write(data, writer); ProtoWriter.EndSubItem(token, writer); }}
    { int guildFunds = obj.GuildFunds;
      // Zero funds are omitted and read back as 0. Negative funds are written as a sign-extended
      // varint.
      if (guildFunds!=0){ ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32(guildFunds, writer); }}
  }
  /// <summary>
  /// Each nested sub-message is read into the value already on obj, so a response decoded on top of
  /// an existing one merges at every level instead of replacing the nested objects.
  /// </summary>
  static GuildHqResponse Read(GuildHqResponse obj, ProtoReader reader){
    GuildHqResponseType responseType=default(GuildHqResponseType); int field; while((field=reader.ReadFieldHeader())>0) switch(field) { default: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqResponse(),reader); reader.SkipField(); break;
    // For example, if obj already holds a request with FurnitureId 7 and the nested message
    // carries only field 1, the result keeps FurnitureId 7 and takes the new request type.
    case 1: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqResponse(),reader); { GuildHqRequest current=obj.GuildHqRequest;
      // Passing the current value merges the nested request into an existing instance rather than
      // replacing it.
      SubItemToken token=ProtoReader.StartSubItem(reader); GuildHqRequest request=Read(current, reader); ProtoReader.EndSubItem(token, reader); if(request!=null) obj.GuildHqRequest = request;} break;
    // The raw value is checked against every listed member before anything is stored. An unknown
    // number throws and leaves the earlier response type on obj.
    case 2: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqResponse(),reader); { int value=reader.ReadInt32(); switch (value) {
      case (int)GuildHqResponseType.Success: responseType=GuildHqResponseType.Success;break;
      case (int)GuildHqResponseType.DuplicateAction: responseType=GuildHqResponseType.DuplicateAction;break;
      case (int)GuildHqResponseType.NonExistentAction: responseType=GuildHqResponseType.NonExistentAction;break;
      case (int)GuildHqResponseType.InsufficientFunds: responseType=GuildHqResponseType.InsufficientFunds;break;
      case (int)GuildHqResponseType.InsufficientLevel: responseType=GuildHqResponseType.InsufficientLevel;break;
      case (int)GuildHqResponseType.NotCorrectRank: responseType = GuildHqResponseType.NotCorrectRank; break;
      case (int)GuildHqResponseType.NotEnoughFunds: responseType = GuildHqResponseType.NotEnoughFunds; break;
      case (int)GuildHqResponseType.NotHighEnoughLevel: responseType = GuildHqResponseType.NotHighEnoughLevel; break;
      case (int)GuildHqResponseType.MaxLevel: responseType = GuildHqResponseType.MaxLevel; break;
      case (int)GuildHqResponseType.NotAuthorized: responseType = GuildHqResponseType.NotAuthorized; break;
      case (int)GuildHqResponseType.NotAdvancedEnough: responseType = GuildHqResponseType.NotAdvancedEnough; break;
      case (int)GuildHqResponseType.NotEnoughGold: responseType = GuildHqResponseType.NotEnoughGold; break;
      case (int)GuildHqResponseType.NotEnoughGuildFunds: responseType = GuildHqResponseType.NotEnoughGuildFunds; break;
      case (int)GuildHqResponseType.Default: responseType = GuildHqResponseType.Default; break;
      case (int)GuildHqResponseType.SuccessGetGuildHqFurniture: responseType = GuildHqResponseType.SuccessGetGuildHqFurniture; break;
      // responseType is declared outside the field loop. A repeated field 2 simply overwrites it,
      // and the last occurrence wins.
      default: reader.ThrowEnumException(typeof(GuildHqResponseType), value); break; } obj.GuildHqResponseType = responseType;} break;
    // Merging goes through the GuildHqData reader, so furniture arriving here is appended to any
    // list the existing data already holds rather than replacing it.
    case 3: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqResponse(),reader); { GuildHqData current=obj.GuildHqData;
      // As with the request, nested headquarters data merges into an existing GuildHqData.
      SubItemToken token=ProtoReader.StartSubItem(reader); GuildHqData data=Read(current, reader); ProtoReader.EndSubItem(token, reader); if(data!=null) obj.GuildHqData = data;} break;
    // Field 4 overwrites GuildFunds unconditionally, so the last occurrence in the stream wins.
    case 4: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqResponse(),reader); { int value=reader.ReadInt32(); obj.GuildFunds = value;} break;
    }
    if(obj==null) ProtoReader.NoteObject(obj=new GuildHqResponse(),reader);
    return obj;
  }
  /// <summary>
  /// Writes the level as varint field 1, then each furniture item as its own length-delimited field
  /// 2 in list order.
  /// </summary>
  static void Write(GuildHqData obj, ProtoWriter writer){
    if (obj.GetType()!=typeof(GuildHqData)) ThrowUnexpectedSubtype(typeof(GuildHqData),obj.GetType());
    { int guildHqLevel = obj.GuildHqLevel;
      // A level of zero is not written, so absence on read means level 0.
      if (guildHqLevel!=0){ ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(guildHqLevel, writer); }}
    { List<GuildHqFurniture> furnitures = obj.GuildHqFurnitures;
      // A null list and an empty list produce the same output: no field 2 at all.
      if (furnitures!=null) { foreach (GuildHqFurniture furniture in furnitures) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        SubItemToken token=ProtoWriter.StartSubItem(furniture, writer); Write(furniture, writer); ProtoWriter.EndSubItem(token, writer); }}}
  }
  /// <summary>
  /// Mirrors the GuildSearchResult reader for the furniture list and adds a plain overwrite for the
  /// level.
  /// </summary>
  static GuildHqData Read(GuildHqData obj, ProtoReader reader){
    int field; while((field=reader.ReadFieldHeader())>0) switch(field) { default: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqData(),reader); reader.SkipField(); break;
    // The level is assigned as read, without a range check, so negative or very large values are
    // stored as they are.
    case 1: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqData(),reader); { int value=reader.ReadInt32(); obj.GuildHqLevel = value;} break;
    // Reading the current list first means existing furniture stays ahead of newly decoded items.
    case 2: if(obj==null) ProtoReader.NoteObject(obj=new GuildHqData(),reader); { List<GuildHqFurniture> list=obj.GuildHqFurnitures;
      List<GuildHqFurniture> original=list; if (list==null) { list=new List<GuildHqFurniture>(); }
      // This is the same capture as in the guild list reader. Only directly repeated field-2
      // headers are consumed inside the loop.
      int fieldNumber=reader.FieldNumber;
      do { List<GuildHqFurniture> target=list;
        // Each furniture item is decoded into a new instance, because null is passed, and is
        // appended in stream order, so list order matches the writer's.
        SubItemToken token=ProtoReader.StartSubItem(reader); GuildHqFurniture item=Read((GuildHqFurniture)null, reader); ProtoReader.EndSubItem(token, reader); target.Add(item); } while(reader.TryReadFieldHeader(fieldNumber));
      // Same merge rule as the guild list. Furniture is appended to an existing GuildHqFurnitures
      // list in place, and a new list is assigned only if the property was null.
      original = original == list ? null : list; if (original!=null) obj.GuildHqFurnitures = original;} break;
    }
    if(obj==null) ProtoReader.NoteObject(obj=new GuildHqData(),reader);
    // The result is never null here, which the GuildHqResponse reader depends on when it assigns
    // GuildHqData.
    return obj;
  }
}
