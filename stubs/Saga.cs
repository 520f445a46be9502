// Stand-in for the Saga online SDK: its record models and an in-process service that answers from what it is sent.
using System.Collections.Generic;

namespace Saga.SDK.Model
{
    public class EntityRecord
    {
        public int? id;
        public int? uid;
        public int? levelId;
        public int? cid;
        public int? t;
        public int? n2o;
        public int? crash;

        internal EntityRecord Copy() { return (EntityRecord)MemberwiseClone(); }
    }

    public class ResponseRecordUpdate
    {
        public int? raceId;
        public int? status;
    }
}

namespace Saga.SDK
{
    using Saga.SDK.Model;

    public static class OnlineService
    {
        const int STATUS_OK = 0;
        const int STATUS_BLACK = -1;

        // Copies of the records taken, each with its race id.
        public static readonly List<EntityRecord> Records = new List<EntityRecord>();
        static readonly HashSet<int> blackUsers = new HashSet<int>();
        static int lastRaceId;
        static object currentMatch;
        static object currentAIInfo;

        // A record with a known race id replaces it; any other gets a new race id. Black users' records are refused.
        public static ResponseRecordUpdate UploadRecord(EntityRecord record)
        {
            if (record.uid.HasValue && IsBlack(record.uid.Value))
                return new ResponseRecordUpdate { status = STATUS_BLACK };
            EntityRecord copy = record.Copy();
            int index = Records.FindIndex(r => record.id.HasValue && r.id == record.id);
            if (index >= 0) Records[index] = copy;
            else
            {
                copy.id = ++lastRaceId;
                Records.Add(copy);
            }
            return new ResponseRecordUpdate { raceId = copy.id, status = STATUS_OK };
        }

        public static bool IsBlack(int userId) { return blackUsers.Contains(userId); }

        public static void AddBlack(int userId) { blackUsers.Add(userId); }

        // The award-rank match and its AI list, as the game built them.
        public static void SetCurrentMatch(object entity, object aiInfo)
        {
            currentMatch = entity;
            currentAIInfo = aiInfo;
        }

        // Makes the current match once, from the game's own tables: make(i) builds the match and its
        // AI list of the game's offer i; the service takes the offer of the day.
        public static void RequestMatch(int offers, System.Func<int, object[]> make)
        {
            if (currentMatch != null) return;
            object[] match = make(System.DateTime.Now.DayOfYear % offers);
            SetCurrentMatch(match[0], match[1]);
        }

        public static object GetCurrentMatch() { return currentMatch; }

        public static object GetCurrentAIInfo() { return currentAIInfo; }

        // Forgets everything (for tests).
        public static void Reset()
        {
            Records.Clear();
            blackUsers.Clear();
            lastRaceId = 0;
            currentMatch = currentAIInfo = null;
        }
    }
}
