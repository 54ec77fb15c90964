        public sealed partial class GameDataSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Reads a ChatHistory into obj, or into a new instance when obj is null, and returns it.
        /// </summary>
        private static global::MeldaRa.ChatHistory Read(global::MeldaRa.ChatHistory obj, global::ProtoBuf.ProtoReader source)
        {
            // num receives the field number from each header. The wire type read with it stays in
            // source, and the ReadString, StartSubItem and SkipField calls below act on that
            // stored wire type.
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop.
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    // Field 1 carries Topic as a length-delimited string. In ChatHistoryRequest
                    // the same Topic property travels as field 3, so field numbers belong to each
                    // message and not to a property name.
                    case 1:
                        {
                            // The instance is created lazily, so an object supplied by the caller
                            // is filled in place. NoteObject registers a newly created one with
                            // the reader before any field is set on it.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistory(), source);
                            // ReadString consumes the length prefix and then that many bytes. A
                            // zero-length field yields an empty string, so an empty Topic written
                            // by a sender comes back as empty rather than null.
                            var tmp = source.ReadString();
                            // Each occurrence of field 1 assigns again. If the data holds field 1
                            // twice, the later string replaces the earlier one, so the last
                            // occurrence wins.
                            if (tmp != null) obj.Topic = tmp;
                            break;
                        }
                    // Field 2 is the repeated ChatMessage list. Each element arrives as its own
                    // length-delimited entry under a separate field 2 header. The do loop below
                    // drains a run of them in one visit.
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistory(), source);
                            // Starting from the list the object already holds means new entries go
                            // after whatever was there, rather than into a fresh list.
                            var tmp = obj.ChatMessages;
                            global::MeldaRa.ChatMessage next;
                            // oldTail keeps the original reference, which may be null. It is
                            // compared after the loop to tell whether the list used was created
                            // here or already belonged to obj.
                            var oldTail = tmp;
                            // The field number is captured so the loop above matches only further
                            // field 2 headers.
                            int field = source.FieldNumber;
                            // With no list on the object yet, one is made here. It stays
                            // unattached until after the loop, so obj.ChatMessages remains null
                            // while the entries are read.
                            if (tmp == null) tmp = new global::System.Collections.Generic.List<global::MeldaRa.ChatMessage>();
                            do
                            {
                                // next is cleared before each entry so a value from the previous
                                // pass is never added again.
                                next = null;
                                // Each entry is length-delimited. EndSubItem must follow the
                                // nested read: it checks that the entry was consumed exactly and
                                // restores the outer length limit.
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null makes every entry a fresh ChatMessage, so no entry
                                // is ever null and none shares state with an earlier one.
                                next = Read((global::MeldaRa.ChatMessage)null, source);
                                // EndSubItem runs before Add. If the nested read or EndSubItem
                                // throws, the entry is not added. A list created in this visit is
                                // then never attached, while entries already appended to an
                                // existing list stay in it.
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                                // Entries are appended in wire order, so the list order matches
                                // the order the sender wrote them in.
                                tmp.Add(next);
                            } while (source.TryReadFieldHeader(field));
                            // The list is assigned back only when it was created here. If the
                            // object already held a list, entries were appended to it in place.
                            // Merging into an existing ChatHistory therefore keeps its earlier
                            // messages and adds the new ones after them, duplicates included.
                            var newList = oldTail == tmp ? null : tmp;
                            // When field 2 appears in two separate runs, the first run attaches
                            // its new list. The second run then finds that list on obj and appends
                            // to it, so both runs end up in one list.
                            if (newList != null) obj.ChatMessages = newList;
                            // Control returns to the outer while, which reads the next header. The
                            // do loop has already consumed the matching header for any following
                            // field 2 entry.
                            break;
                        }
                    // Fields other than 1 and 2 land here, whatever their wire type. SkipField
                    // uses the stored wire type to know how many bytes to pass over.
                    default:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistory(), source);
                            // Unrecognised field numbers are skipped rather than rejected, so data
                            // carrying extra fields still reads. The object is created first so
                            // the result is never null.
                            source.SkipField();
                            break;
                        }

                }
            // A message with no fields, including an empty buffer, still yields a new default
            // instance rather than null.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistory(), source);
            // The returned object is the caller's obj when one was passed in, so callers that
            // supply an instance can ignore the return value.
            return obj;
        }

        /// <summary>
        /// Writes the present fields in ascending number order and omits null references and zero
        /// values.
        /// </summary>
        private static void Write(global::MeldaRa.ChatHistoryRequest obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted. A derived instance throws instead of being written
            // with just the base fields.
            if (obj.GetType() != typeof(global::MeldaRa.ChatHistoryRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.ChatHistoryRequest), obj.GetType());
            // An enum whose underlying value is zero is not written at all. On read the property
            // then keeps whatever the constructor gave it. If that starting value is not zero, a
            // round trip changes it.
            if (obj.ChatHistoryRequestType != default(global::MeldaRa.ChatHistoryRequestType))
            {
                // The header byte is (1 << 3) | 0 = 8. It is written before the switch, so the
                // value that follows it is always a single varint.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // Wire numbers are fixed by these cases, not taken from the enum's underlying
                // values. A member added to the enum without a case here throws on write.
                switch (obj.ChatHistoryRequestType)
                {
                    // This case runs only if this member's underlying value is not zero, because a
                    // zero value was already filtered out by the test above.
                    case global::MeldaRa.ChatHistoryRequestType.ChatHistoryRequestTypeUnknown:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(0, (dest));
                            break;
                        }
                    case global::MeldaRa.ChatHistoryRequestType.Add:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(1, (dest));
                            break;
                        }
                    // Store goes out as varint 2, giving the two bytes 8, 2 for the whole field.
                    case global::MeldaRa.ChatHistoryRequestType.Store: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                    case global::MeldaRa.ChatHistoryRequestType.Fetch: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                    // GetChatHistory maps to 6. Wire numbers 4 and 5 have no member in either
                    // switch, so data carrying 4 or 5 fails on read.
                    case global::MeldaRa.ChatHistoryRequestType.GetChatHistory: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
                    default:
                        {
                            // Reached for any value without a case. The field 1 header has already
                            // been written at this point, so the output holds a header with no
                            // value when the exception leaves.
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj.ChatHistoryRequestType);
                            break;
                        }

                }
            }
            // FetchCount is copied once into a local, so the zero test and the write see the same
            // value.
            int fieldValue = obj.FetchCount;
            // Zero is omitted. Values go out as varints after a one-byte header, (2 << 3) | 0 =
            // 16. For example, 300 takes two bytes, while any negative value takes ten.
            if ((fieldValue != default(int)))
            {
                // The header for field 2 is (2 << 3) | 0 = 16.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // 300 goes out as 0xAC 0x02. The low seven bits 0x2C get the continuation bit
                // 0x80, giving 0xAC, and 300 >> 7 = 2 follows. A negative value is sign-extended
                // to 64 bits, which is why it takes ten bytes.
                global::ProtoBuf.ProtoWriter.WriteInt32(fieldValue, dest);
            }
            // Null is omitted, but an empty string is still written as a zero-length field and
            // reads back as empty, not null.
            if (obj.Topic != null)
            {
                // The header is (3 << 3) | 2 = 26. It is followed by the byte length and then the
                // UTF-8 bytes, so "abc" becomes 26, 3 and three bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.Topic, dest);
            }
            // A null ChatMessage leaves field 4 out entirely. On read, the target's ChatMessage is
            // then left untouched.
            if (obj.ChatMessage != null)
            {
                // The header is (4 << 3) | 2 = 34. The length that follows is not known until the
                // nested message has been written.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                // EndSubItem fills in the length prefix once the nested message is written. Every
                // StartSubItem needs its matching EndSubItem, whatever the nested write does.
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(obj.ChatMessage, dest);
                // Overload resolution picks the Write for ChatMessage from the argument's type.
                // The nested writer emits only the inner fields, and the surrounding token
                // supplies the length.
                Write(obj.ChatMessage, dest);
                // The token from StartSubItem must be passed back here in nesting order. Ending an
                // outer token before an inner one breaks the length bookkeeping.
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }

        /// <summary>
        /// Reads into obj, or into a new instance when obj is null. Fields absent from the data
        /// keep their current values.
        /// </summary>
        private static global::MeldaRa.ChatHistoryRequest Read(global::MeldaRa.ChatHistoryRequest obj, global::ProtoBuf.ProtoReader source)
        {
            // num is the field number of the current header, or 0 once the message or sub-item
            // ends.
            int num;
            // Fields may arrive in any order and any number of times, since each header is
            // dispatched on its own. The writer's ascending order is not required here.
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    // Field 1 is the request type as a varint. The reader maps raw numbers back to
                    // members through the same table the writer uses.
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistoryRequest(), source);
                            // The raw varint is read as Int32 first, so the number can be checked
                            // against the known cases before anything is stored.
                            int value = source.ReadInt32();
                            switch (value)
                            {
                                // A sender that writes 0 explicitly sets the property to
                                // ChatHistoryRequestTypeUnknown, which overrides whatever the
                                // constructor gave it.
                                case 0:
                                    {
                                        obj.ChatHistoryRequestType = global::MeldaRa.ChatHistoryRequestType.ChatHistoryRequestTypeUnknown;
                                        break;
                                    }
                                case 1:
                                    {
                                        obj.ChatHistoryRequestType = global::MeldaRa.ChatHistoryRequestType.Add;
                                        break;
                                    }
                                case 2: obj.ChatHistoryRequestType = global::MeldaRa.ChatHistoryRequestType.Store; break;
                                case 3: obj.ChatHistoryRequestType = global::MeldaRa.ChatHistoryRequestType.Fetch; break;
                                // Wire 6 maps back to GetChatHistory, matching the writer. 4 and 5
                                // fall to the default branch.
                                case 6: obj.ChatHistoryRequestType = global::MeldaRa.ChatHistoryRequestType.GetChatHistory; break;
                                default:
                                    {
                                        // Any number without a case throws, and the whole message
                                        // fails to read. A new member needs its case added here
                                        // before any sender uses it.
                                        source.ThrowEnumException(typeof(global::MeldaRa.ChatHistoryRequestType), value);
                                        // ThrowEnumException throws, so this break is never
                                        // reached. obj has already been created by then but is not
                                        // returned.
                                        break;
                                    }

                            }
                            break;
                        }
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistoryRequest(), source);
                            // The value is read as a varint. A negative count sent as ten bytes
                            // reads back to the same negative int.
                            var tmp = source.ReadInt32();
                            // No null test is needed for an int. Every occurrence overwrites, so
                            // with a repeated field 2 the last value wins.
                            obj.FetchCount = tmp;
                            break;
                        }
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistoryRequest(), source);
                            var tmp = source.ReadString();
                            // A present field always overwrites the property. An absent one is
                            // never visited, so reading into a reused object keeps its earlier
                            // string.
                            if (tmp != null) obj.Topic = tmp;
                            break;
                        }
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistoryRequest(), source);
                            // value is the ChatMessage already on obj, possibly null. When it is
                            // null, the nested Read creates a new instance.
                            var value = obj.ChatMessage;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes. The nested Read therefore sees the end of the entry as
                            // the end of a message.
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // The existing nested object is passed in, so a repeated field 4
                            // updates that object in place rather than replacing it.
                            var tmp = Read(value, source);
                            // EndSubItem confirms the entry ended exactly at its length and
                            // restores the outer limit. Without it, the outer loop would keep
                            // reading inside the inner bounds.
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            // Assigning the result attaches the object the nested Read returned.
                            // This covers the case where obj had no ChatMessage before this field.
                            if (tmp != null) obj.ChatMessage = tmp;
                            break;
                        }
                    default:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistoryRequest(), source);
                            // Unknown fields are passed over by wire type. Their contents are not
                            // kept, so writing the object again drops them.
                            source.SkipField();
                            break;
                        }

                }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.ChatHistoryRequest(), source);
            // The caller gets either its own instance, updated, or a new one. The result is never
            // null.
            return obj;
        }

        /// <summary>
        /// Same scheme as the other message writers: null references and zero values are left out.
        /// </summary>
        private static void Write(global::MeldaRa.EntityRequest obj, global::ProtoBuf.ProtoWriter dest)
        {
            // A null obj fails here with a NullReferenceException from GetType, before any byte is
            // written.
            if (obj.GetType() != typeof(global::MeldaRa.EntityRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.EntityRequest), obj.GetType());
            // The wire numbers here must match those in the EntityResponse writer and in both
            // readers, because the two messages share one enum.
            if (obj.EntityRequestType != default(global::MeldaRa.EntityRequestType))
            {
                // The header is (1 << 3) | 0 = 8. The variant wire type is used because the enum
                // goes out as its mapped number.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                switch (obj.EntityRequestType)
                {
                    // This case is reached only when EntityRequestTypeUnknown does not have a zero
                    // underlying value, since zero was skipped above.
                    case global::MeldaRa.EntityRequestType.EntityRequestTypeUnknown:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(0, (dest));
                            break;
                        }
                    case global::MeldaRa.EntityRequestType.Create:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(1, (dest));
                            break;
                        }
                    case global::MeldaRa.EntityRequestType.Acquire:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(2, (dest));
                            break;
                        }
                    case global::MeldaRa.EntityRequestType.Release:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(3, (dest));
                            break;
                        }
                    // From GetEntityPool on, the wire numbers run on without gaps, 4 through 7, so
                    // the reader's table has no holes here.
                    case global::MeldaRa.EntityRequestType.GetEntityPool: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                    case global::MeldaRa.EntityRequestType.GetEntity: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                    case global::MeldaRa.EntityRequestType.EntityAction: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
                    case global::MeldaRa.EntityRequestType.EntityEvent: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
                    default:
                        {
                            // Any enum value outside the eight cases throws after the header is
                            // written, so the message is not completed.
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj.EntityRequestType);
                            break;
                        }

                }
            }
            // EntityId is tested against zero, so an id of 0 never appears on the wire and cannot
            // be told apart from an absent one.
            int fieldValue = obj.EntityId;
            if ((fieldValue != default(int)))
            {
                // The header is (2 << 3) | 0 = 16. An id of 5 gives the two bytes 16, 5.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(fieldValue, dest);
            }
            if (obj.OwnerId != null)
            {
                // The header is (3 << 3) | 2 = 26. OwnerId is field 3 here but field 4 in
                // EntityResponse, so the two messages cannot be read with each other's reader.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.OwnerId, dest);
            }
            if (obj.EntityAction != null)
            {
                // The header is (4 << 3) | 2 = 34. The nested EntityAction object is written as a
                // length-delimited sub-message.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(obj.EntityAction, dest);
                // Overload resolution uses the property's type to choose the nested writer. The
                // token around it records where the length prefix goes.
                Write(obj.EntityAction, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }

        /// <summary>
        /// Reads fields 1 to 4 in whatever order they arrive into obj, or into a new EntityRequest
        /// when obj is null. Unknown numbers are skipped, and an empty message still returns a new
        /// instance.
        /// </summary>
        private static global::MeldaRa.EntityRequest Read(global::MeldaRa.EntityRequest obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityRequest(), source);
                            // The raw number is validated against the eight known cases. Only
                            // those numbers become an EntityRequestType value.
                            int value = source.ReadInt32();
                            switch (value)
                            {
                                case 0:
                                    {
                                        // An explicit 0 on the wire overwrites the property with
                                        // EntityRequestTypeUnknown. An absent field 1 leaves it as
                                        // it was.
                                        obj.EntityRequestType = global::MeldaRa.EntityRequestType.EntityRequestTypeUnknown;
                                        break;
                                    }
                                case 1:
                                    {
                                        obj.EntityRequestType = global::MeldaRa.EntityRequestType.Create;
                                        break;
                                    }
                                case 2:
                                    {
                                        obj.EntityRequestType = global::MeldaRa.EntityRequestType.Acquire;
                                        break;
                                    }
                                case 3:
                                    {
                                        obj.EntityRequestType = global::MeldaRa.EntityRequestType.Release;
                                        break;
                                    }
                                case 4: obj.EntityRequestType = global::MeldaRa.EntityRequestType.GetEntityPool; break;
                                case 5: obj.EntityRequestType = global::MeldaRa.EntityRequestType.GetEntity; break;
                                case 6: obj.EntityRequestType = global::MeldaRa.EntityRequestType.EntityAction; break;
                                // Wire 7 maps to EntityEvent, the highest number this table
                                // accepts.
                                case 7: obj.EntityRequestType = global::MeldaRa.EntityRequestType.EntityEvent; break;
                                default:
                                    {
                                        // An unrecognised number throws, so a newer sender's
                                        // request type fails the whole message instead of being
                                        // dropped.
                                        source.ThrowEnumException(typeof(global::MeldaRa.EntityRequestType), value);
                                        break;
                                    }

                            }
                            break;
                        }
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityRequest(), source);
                            // An EntityId of 0 is never written by the writer, so after a round
                            // trip a zero id leaves the target's EntityId as it was.
                            var tmp = source.ReadInt32();
                            obj.EntityId = tmp;
                            break;
                        }
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityRequest(), source);
                            var tmp = source.ReadString();
                            // A repeated field 3 overwrites OwnerId each time, so the last string
                            // wins.
                            if (tmp != null) obj.OwnerId = tmp;
                            break;
                        }
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityRequest(), source);
                            // The existing EntityAction is handed to the nested Read, so a second
                            // field 4 updates that object instead of replacing it.
                            var value = obj.EntityAction;
                            // The length prefix bounds the nested read. Bytes past it belong to
                            // the outer EntityRequest.
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var tmp = Read(value, source);
                            // EndSubItem must come after the nested Read and before the next
                            // header is read, or the outer loop would start inside the
                            // sub-message.
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            if (tmp != null) obj.EntityAction = tmp;
                            break;
                        }
                    default:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityRequest(), source);
                            // Skipped fields are not kept on obj, so writing it again drops them.
                            source.SkipField();
                            break;
                        }

                }
            // An EntityRequest with no fields still produces a new object, so callers never have
            // to handle a null result.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityRequest(), source);
            return obj;
        }

        /// <summary>
        /// Writes the response fields in ascending order: type, pool, entity, owner and action.
        /// Null references and a zero type are left out.
        /// </summary>
        private static void Write(global::MeldaRa.EntityResponse obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact EntityResponse type passes. A null obj fails with a
            // NullReferenceException from GetType.
            if (obj.GetType() != typeof(global::MeldaRa.EntityResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.EntityResponse), obj.GetType());
            if (obj.EntityRequestType != default(global::MeldaRa.EntityRequestType))
            {
                // The header is (1 << 3) | 0 = 8, the same field number the request uses for its
                // type.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // EntityResponse reuses the EntityRequestType numbering from EntityRequest. Keep
                // all four switches in step, or a reply written here will not read back on the
                // other side.
                switch (obj.EntityRequestType)
                {
                    case global::MeldaRa.EntityRequestType.EntityRequestTypeUnknown:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(0, (dest));
                            break;
                        }
                    case global::MeldaRa.EntityRequestType.Create:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(1, (dest));
                            break;
                        }
                    case global::MeldaRa.EntityRequestType.Acquire:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(2, (dest));
                            break;
                        }
                    case global::MeldaRa.EntityRequestType.Release:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(3, (dest));
                            break;
                        }
                    // Numbers 4 to 7 must match the EntityRequest writer and both readers exactly,
                    // because all four switches share EntityRequestType.
                    case global::MeldaRa.EntityRequestType.GetEntityPool: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                    case global::MeldaRa.EntityRequestType.GetEntity: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                    case global::MeldaRa.EntityRequestType.EntityAction: global::ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
                    case global::MeldaRa.EntityRequestType.EntityEvent: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
                    default:
                        {
                            // Throws for any value outside the table, after the header byte is
                            // already in the output.
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj.EntityRequestType);
                            break;
                        }

                }
            }
            // The nested pool and entity are written only when present. A null here leaves field 2
            // absent, so the reader keeps its constructor value.
            if (obj.SharedEntityPool != null)
            {
                // The header is (2 << 3) | 2 = 18. The pool is written as a length-delimited
                // sub-message.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(obj.SharedEntityPool, dest);
                // Overload resolution on the property's type picks the nested writer. The
                // surrounding token fills in the length afterwards.
                Write(obj.SharedEntityPool, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            if (obj.SharedEntity != null)
            {
                // The header is (3 << 3) | 2 = 26. The entity goes out as its own sub-message
                // after the pool, following the ascending field order.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(obj.SharedEntity, dest);
                Write(obj.SharedEntity, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
            if (obj.OwnerId != null)
            {
                // The header is (4 << 3) | 2 = 34. In EntityRequest, OwnerId is field 3 instead.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.OwnerId, dest);
            }
            if (obj.EntityAction != null)
            {
                // The header is (5 << 3) | 2 = 42. EntityAction sits at field 5 here and at field
                // 4 in EntityRequest.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                var tok = global::ProtoBuf.ProtoWriter.StartSubItem(obj.EntityAction, dest);
                Write(obj.EntityAction, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }

        /// <summary>
        /// Reads fields 1 to 5 into obj, or into a new EntityResponse when obj is null, and returns
        /// it. Nested messages are merged into the objects already present, and unknown numbers are
        /// skipped.
        /// </summary>
        private static global::MeldaRa.EntityResponse Read(global::MeldaRa.EntityResponse obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityResponse(), source);
                            // The number is checked against the shared EntityRequestType table. It
                            // must accept the same numbers as the EntityResponse writer.
                            int value = source.ReadInt32();
                            switch (value)
                            {
                                case 0:
                                    {
                                        obj.EntityRequestType = global::MeldaRa.EntityRequestType.EntityRequestTypeUnknown;
                                        break;
                                    }
                                case 1:
                                    {
                                        obj.EntityRequestType = global::MeldaRa.EntityRequestType.Create;
                                        break;
                                    }
                                case 2:
                                    {
                                        obj.EntityRequestType = global::MeldaRa.EntityRequestType.Acquire;
                                        break;
                                    }
                                case 3:
                                    {
                                        obj.EntityRequestType = global::MeldaRa.EntityRequestType.Release;
                                        break;
                                    }
                                case 4: obj.EntityRequestType = global::MeldaRa.EntityRequestType.GetEntityPool; break;
                                case 5: obj.EntityRequestType = global::MeldaRa.EntityRequestType.GetEntity; break;
                                case 6: obj.EntityRequestType = global::MeldaRa.EntityRequestType.EntityAction; break;
                                case 7: obj.EntityRequestType = global::MeldaRa.EntityRequestType.EntityEvent; break;
                                default:
                                    {
                                        // Any number outside 0 to 7 throws, so the whole response
                                        // fails to read.
                                        source.ThrowEnumException(typeof(global::MeldaRa.EntityRequestType), value);
                                        break;
                                    }

                            }
                            break;
                        }
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityResponse(), source);
                            var value = obj.SharedEntityPool;
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // The existing pool is passed in, so a second field 2 merges into it
                            // instead of replacing it.
                            var tmp = Read(value, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            if (tmp != null) obj.SharedEntityPool = tmp;
                            break;
                        }
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityResponse(), source);
                            // The existing SharedEntity, possibly null, is passed in. A repeated
                            // field 3 merges into one object.
                            var value = obj.SharedEntity;
                            // The length prefix bounds the nested read to this entry.
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var tmp = Read(value, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            if (tmp != null) obj.SharedEntity = tmp;
                            break;
                        }
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityResponse(), source);
                            // The string is read as length-prefixed UTF-8, and each occurrence
                            // overwrites OwnerId.
                            var tmp = source.ReadString();
                            if (tmp != null) obj.OwnerId = tmp;
                            break;
                        }
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityResponse(), source);
                            // Passing the current EntityAction merges a repeated field 5 into the
                            // same object.
                            var value = obj.EntityAction;
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var tmp = Read(value, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            if (tmp != null) obj.EntityAction = tmp;
                            break;
                        }
                    default:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityResponse(), source);
                            // Unknown fields are passed over by wire type and not kept.
                            source.SkipField();
                            break;
                        }

                }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.EntityResponse(), source);
            // The result is never null. An empty response yields a new instance.
            return obj;
        }

        /// <summary>
        /// Unlike the message writers, this always writes field 1, even for the zero value. The
        /// value is therefore always present on the wire.
        /// </summary>
        private static void Write(global::MeldaRa.AuthenticationType obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The header byte 8 is written before the value, and no zero test precedes it, so even
            // AuthenticationTypeUnknown produces the two bytes 8, 0 when its value maps to 0.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // An enum is a value type, so no null check is needed before the switch.
            switch (obj)
            {
                case global::MeldaRa.AuthenticationType.AuthenticationTypeUnknown:
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, (dest));
                        break;
                    }
                case global::MeldaRa.AuthenticationType.Ios:
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, (dest));
                        break;
                    }
                // InstallId goes out as 2 and Facebook as 3. Together with 0 and 1 these are the
                // only numbers the reader below accepts.
                case global::MeldaRa.AuthenticationType.InstallId: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case global::MeldaRa.AuthenticationType.Facebook: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                default:
                    {
                        // Any other value throws after the header has been written.
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                        break;
                    }

            }
        }

        /// <summary>
        /// Reads only the value, because the field header must already have been consumed by the
        /// caller. Numbers without a case throw.
        /// </summary>
        private static global::MeldaRa.AuthenticationType Read(global::MeldaRa.AuthenticationType obj, global::ProtoBuf.ProtoReader source)
        {
            // Only a varint is read here. The reader must already be positioned at the value,
            // after the field header.
            int value = source.ReadInt32();
            // obj is not consulted. The result depends only on the number read, so a new value
            // always replaces the old one.
            switch (value)
            {
                case 0:
                    {
                        return global::MeldaRa.AuthenticationType.AuthenticationTypeUnknown;
                    }
                case 1:
                    {
                        return global::MeldaRa.AuthenticationType.Ios;
                    }
                case 2: return global::MeldaRa.AuthenticationType.InstallId;
                case 3: return global::MeldaRa.AuthenticationType.Facebook;
                default:
                    {
                        source.ThrowEnumException(typeof(global::MeldaRa.AuthenticationType), value);
                        // ThrowEnumException throws, so this return only satisfies the compiler.
                        return default(global::MeldaRa.AuthenticationType);
                    }

            }
        }

        /// <summary>
        /// Field numbers jump from 3 to 6 and from 10 to 12. On read, data under 4, 5 or 11 falls
        /// to the default branch and is skipped.
        /// </summary>
        private static void Write(global::MeldaRa.GameInstall obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact GameInstall type passes. A null obj fails with a
            // NullReferenceException from GetType before any byte is written.
            if (obj.GetType() != typeof(global::MeldaRa.GameInstall)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::MeldaRa.GameInstall), obj.GetType());
            if (obj.Id != null)
            {
                // The header is (1 << 3) | 2 = 10. A null Id leaves field 1 out, while an empty Id
                // is still written with length 0.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.Id, dest);
            }
            if (obj.Nickname != null)
            {
                // The header is (2 << 3) | 2 = 18, followed by the length and the UTF-8 bytes of
                // Nickname.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.Nickname, dest);
            }
            if (obj.PortraitId != null)
            {
                // The header is (3 << 3) | 2 = 26.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.PortraitId, dest);
            }
            // Level goes as a varint under header (6 << 3) | 0 = 48. For example, 150 encodes as
            // the two bytes 0x96 0x01.
            int fieldValue = obj.Level;
            if ((fieldValue != default(int)))
            {
                // A Level of 0 is never written, so on read it cannot be told apart from an absent
                // Level.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(fieldValue, dest);
            }
            if (obj.ShortId != null)
            {
                // The header is (7 << 3) | 2 = 58.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.ShortId, dest);
            }
            if (obj.GuildId != null)
            {
                // The header is (8 << 3) | 2 = 66.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.GuildId, dest);
            }
            // Wire numbers: 0 GuildRankUnknown, 1 Leader, 2 Officer, 3 Member, then the other
            // ranks. Any other value throws on write.
            if (obj.GuildRank != default(global::MeldaRa.GuildRank))
            {
                // The header is (9 << 3) | 0 = 72. A rank of Leader gives the two bytes 72, 1.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                switch (obj.GuildRank)
                {
                    // Reached only when GuildRankUnknown does not have a zero underlying value,
                    // since zero was skipped by the test above.
                    case global::MeldaRa.GuildRank.GuildRankUnknown:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(0, (dest));
                            break;
                        }
                    case global::MeldaRa.GuildRank.Leader:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(1, (dest));
                            break;
                        }
                    case global::MeldaRa.GuildRank.Officer:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(2, (dest));
                            break;
                        }
                    case global::MeldaRa.GuildRank.Member:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(3, (dest));
                            break;
                        }
                    case global::MeldaRa.GuildRank.None: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                    // Master maps to 7. No rank uses 5, 6 or 9, so the reader throws on those
                    // numbers.
                    case global::MeldaRa.GuildRank.Master: global::ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
                    case global::MeldaRa.GuildRank.SecondInCommand: global::ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
                    // TrialMember maps to 10. The ranks from here on run 10 to 13 without gaps.
                    case global::MeldaRa.GuildRank.TrialMember: global::ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
                    case global::MeldaRa.GuildRank.Reserved: global::ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
                    case global::MeldaRa.GuildRank.Veteran: global::ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
                    case global::MeldaRa.GuildRank.ViceCommander: global::ProtoBuf.ProtoWriter.WriteInt32(13, dest); break;
                    default:
                        {
                            // A rank without a case throws after the header byte has gone out.
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj.GuildRank);
                            break;
                        }

                }
            }
            if (obj.LoggedInAt != null)
            {
                // The header is (10 << 3) | 2 = 82. LoggedInAt is carried as a plain string, so no
                // format is checked here.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.LoggedInAt, dest);
            }
            // Only two states are mapped, under header (12 << 3) | 0 = 96. Any other OnlineStatus
            // value throws here.
            if (obj.OnlineStatus != default(global::MeldaRa.OnlineStatus))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
                switch (obj.OnlineStatus)
                {
                    case global::MeldaRa.OnlineStatus.OnlineStatusUnknown:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(0, (dest));
                            break;
                        }
                    case global::MeldaRa.OnlineStatus.Online:
                        {
                            global::ProtoBuf.ProtoWriter.WriteInt32(1, (dest));
                            break;
                        }
                    // Offline maps to 3. No status uses 2, so a 2 on the wire throws on read.
                    case global::MeldaRa.OnlineStatus.Offline: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                    default:
                        {
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj.OnlineStatus);
                            break;
                        }

                }
            }
            // False is omitted. True goes as header (13 << 3) | 0 = 104 followed by the single
            // byte 1.
            bool fieldValue2 = obj.IsCurrent;
            // Comparing with default(bool) means only true passes.
            if ((fieldValue2 != default(bool)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(fieldValue2, dest);
            }
            // Experience is a fixed 8-byte double, so a nonzero value always costs 9 bytes with
            // its header, (14 << 3) | 1 = 113. NaN compares unequal to zero and is written.
            // Negative zero compares equal to zero and is dropped.
            double fieldValue0 = obj.Experience;
            // A zero Experience is omitted, so on read it cannot be told apart from an absent
            // field.
            if ((fieldValue0 != default(double)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Fixed64, dest);
                // The double goes out as eight bytes in little-endian order. For example, 1.0
                // becomes 00 00 00 00 00 00 F0 3F.
                global::ProtoBuf.ProtoWriter.WriteDouble(fieldValue0, dest);
            }
            // Varint under header (15 << 3) | 0 = 120. Ids up to 127 take one byte, while a
            // negative id takes ten.
            long fieldValue1 = obj.CurrentGameId;
            if ((fieldValue1 != default(long)))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
                // For example, 1000 becomes 0xE8 0x07. The low seven bits 0x68 get the
                // continuation bit, and 1000 >> 7 = 7 follows.
                global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue1, dest);
            }
        }

        /// <summary>
        /// Reads into obj, or into a new instance when obj is null. Absent fields keep their
        /// current values, and unknown numbers are skipped.
        /// </summary>
        private static global::MeldaRa.GameInstall Read(global::MeldaRa.GameInstall obj, global::ProtoBuf.ProtoReader source)
        {
            // num is the current field number, or 0 at the end of the message or sub-item.
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            var tmp = source.ReadString();
                            // Each string field is assigned only when ReadString returns a value,
                            // and a repeated field overwrites, so the last occurrence wins.
                            if (tmp != null) obj.Id = tmp;
                            break;
                        }
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            var tmp = source.ReadString();
                            if (tmp != null) obj.Nickname = tmp;
                            break;
                        }
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            var tmp = source.ReadString();
                            if (tmp != null) obj.PortraitId = tmp;
                            break;
                        }
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            // A negative Level arrives as a ten-byte varint and is read back
                            // whole.
                            var tmp = source.ReadInt32();
                            // The int is assigned without a zero test, so an explicit 0 from a
                            // sender does overwrite Level.
                            obj.Level = tmp;
                            break;
                        }
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            var tmp = source.ReadString();
                            if (tmp != null) obj.ShortId = tmp;
                            break;
                        }
                    case 8:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            var tmp = source.ReadString();
                            if (tmp != null) obj.GuildId = tmp;
                            break;
                        }
                    case 9:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            // The raw number is checked against the rank table before anything is
                            // assigned. GuildRank is left unchanged if the number is unknown.
                            int value = source.ReadInt32();
                            switch (value)
                            {
                                case 0:
                                    {
                                        // An explicit 0 sets GuildRankUnknown, which overrides the
                                        // constructor's value.
                                        obj.GuildRank = global::MeldaRa.GuildRank.GuildRankUnknown;
                                        break;
                                    }
                                case 1:
                                    {
                                        obj.GuildRank = global::MeldaRa.GuildRank.Leader;
                                        break;
                                    }
                                case 2:
                                    {
                                        obj.GuildRank = global::MeldaRa.GuildRank.Officer;
                                        break;
                                    }
                                case 3:
                                    {
                                        obj.GuildRank = global::MeldaRa.GuildRank.Member;
                                        break;
                                    }
                                case 4: obj.GuildRank = global::MeldaRa.GuildRank.None; break;
                                // 7 maps to Master. The table skips 5 and 6, which matches the
                                // writer.
                                case 7: obj.GuildRank = global::MeldaRa.GuildRank.Master; break;
                                case 8: obj.GuildRank = global::MeldaRa.GuildRank.SecondInCommand; break;
                                case 10: obj.GuildRank = global::MeldaRa.GuildRank.TrialMember; break;
                                case 11: obj.GuildRank = global::MeldaRa.GuildRank.Reserved; break;
                                case 12: obj.GuildRank = global::MeldaRa.GuildRank.Veteran; break;
                                case 13: obj.GuildRank = global::MeldaRa.GuildRank.ViceCommander; break;
                                default:
                                    {
                                        // A rank number without a case throws, so the whole profile
                                        // fails to read.
                                        source.ThrowEnumException(typeof(global::MeldaRa.GuildRank), value);
                                        break;
                                    }

                            }
                            break;
                        }
                    case 10:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            var tmp = source.ReadString();
                            // LoggedInAt is stored as received. This reader does no parsing or
                            // format check on it.
                            if (tmp != null) obj.LoggedInAt = tmp;
                            break;
                        }
                    case 12:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            // The status number is validated against 0, 1 and 3 only.
                            int value = source.ReadInt32();
                            switch (value)
                            {
                                case 0:
                                    {
                                        // An explicit 0 sets OnlineStatusUnknown. An absent field
                                        // 12 leaves OnlineStatus as it was.
                                        obj.OnlineStatus = global::MeldaRa.OnlineStatus.OnlineStatusUnknown;
                                        break;
                                    }
                                case 1:
                                    {
                                        obj.OnlineStatus = global::MeldaRa.OnlineStatus.Online;
                                        break;
                                    }
                                case 3: obj.OnlineStatus = global::MeldaRa.OnlineStatus.Offline; break;
                                default:
                                    {
                                        // Only the listed numbers are accepted. Any other status
                                        // number throws.
                                        source.ThrowEnumException(typeof(global::MeldaRa.OnlineStatus), value);
                                        break;
                                    }

                            }
                            break;
                        }
                    case 13:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            // The writer never emits false, so an absent field 13 leaves IsCurrent
                            // with its current value. A reused object that was true stays true.
                            var tmp = source.ReadBoolean();
                            obj.IsCurrent = tmp;
                            break;
                        }
                    case 14:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            // Read as a fixed 8-byte double, matching the Fixed64 header the
                            // writer uses for field 14.
                            var tmp = source.ReadDouble();
                            // The eight bytes are taken as they are, so NaN and infinities written
                            // by the writer come back unchanged.
                            obj.Experience = tmp;
                            break;
                        }
                    case 15:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            // Read as a 64-bit varint, so the full long range round trips. A
                            // negative id takes ten bytes.
                            var tmp = source.ReadInt64();
                            obj.CurrentGameId = tmp;
                            break;
                        }
                    // Field numbers 4, 5 and 11, like any other unknown number, end up here and
                    // are skipped.
                    default:
                        {
                            // The object is created before skipping, so a message holding only
                            // unknown fields still returns a GameInstall.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
                            source.SkipField();
                            break;
                        }

                }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::MeldaRa.GameInstall(), source);
            // The returned object is the caller's own when one was passed in, so a reused object
            // keeps any field this data did not carry.
            return obj;
        }

        /// <summary>
        /// Always writes field 1, even for the zero value. Wire numbers are the enum's own values, and
        /// any other value throws.
        /// </summary>
        private static void Write(global::MeldaRa.AuthenticationResponse.FailureReason obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The header byte 8 is written with no zero test, so the unknown reason still produces
            // 8 followed by its mapped number.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            switch (obj)
            {
                // The switch runs on the value directly. An enum cannot be null, so no check
                // precedes it.
                case global::MeldaRa.AuthenticationResponse.FailureReason.AuthenticationFailureReasonUnknown:
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, (dest));
                        break;
                    }
                case global::MeldaRa.AuthenticationResponse.FailureReason.NonceRejected:
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, (dest));
                        break;
                    }
                case global::MeldaRa.AuthenticationResponse.FailureReason.AccountDetailsRejected:
                    {
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, (dest));
                        break;
                    }
                // NotExisting goes out as 3, AccessDenied as 4 and Banned as 5. Together with 0 to
                // 2 these are the only numbers written.
                case global::MeldaRa.AuthenticationResponse.FailureReason.NotExisting: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                case global::MeldaRa.AuthenticationResponse.FailureReason.AccessDenied: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                case global::MeldaRa.AuthenticationResponse.FailureReason.Banned: global::ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
                default:
                    {
                        // Any value outside the six cases throws after the header has been
                        // written.
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                        break;
                    }

            }
        }
    }
