// Stand-in of the app's web service: PTService.exe [--port 18731] [--data FOLDER] answers, in SOAP 1.1 over HTTP on
// 127.0.0.1 (and localhost), the operations that WebServiceHelper calls. Bodies are read and written with XmlSerializer
// from the proxy's own contract description and types (src/PTService), so the wire form is the proxy's. Answers are
// worked out from catalogue.xml beside the exe and from the users and history sent to it (kept in memory, and in
// FOLDER/ptservice.xml with --data). Any other operation answers a SOAP fault.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Description;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using EltaVik.PTService;
using Newtonsoft.Json.Linq;

namespace PTService
{
    [XmlRoot("catalogue")]
    public class Catalogue
    {
        [XmlElement("level")] public List<Level> Levels;
        [XmlElement("equipment")] public List<Gear> Gear;
        [XmlElement("exercise")] public List<Item> Items;
    }

    public class Level
    {
        [XmlAttribute] public byte id;
        [XmlAttribute] public string name;
        [XmlAttribute] public int days;
        [XmlText] public string welcome;
    }

    public class Gear
    {
        [XmlAttribute] public Guid id;
        [XmlAttribute] public string name, picture;
        [XmlAttribute] public bool weights;
    }

    public class Item
    {
        [XmlAttribute] public Guid id;
        [XmlAttribute] public string name, category, equipment, place, per, tempo, file;
        [XmlAttribute] public short reps, upper, seconds;
        [XmlAttribute] public bool weight;
        public string description;
        [XmlElement("qa")] public List<Qa> Qa;
        [XmlIgnore] public List<Gear> Needs;
    }

    public class Qa
    {
        [XmlAttribute] public string q;
        [XmlText] public string a;
    }

    public class User
    {
        public Guid Id;
        public string Email, Password, Gender;
        public long Birthdate;
        public byte Experience, Height;
        public short Weight;
        public List<Guid> Equipment = new List<Guid>();
    }

    public class State
    {
        public List<User> Users = new List<User>();
        public List<ExerciseHistoryInfo> History = new List<ExerciseHistoryInfo>();
    }

    public static class Program
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const long Day = 86400000;
        static Catalogue Cat;
        static State St = new State();
        static string DataFile;

        class Op
        {
            public OperationDescription D;
            public XmlSerializer In, Out;
        }

        public static void Main(string[] args)
        {
            int port = 18731;
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") DataFile = Path.Combine(Directory.CreateDirectory(args[i + 1]).FullName, "ptservice.xml");
            using (var r = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogue.xml")))
                Cat = (Catalogue)new XmlSerializer(typeof(Catalogue)).Deserialize(r);
            foreach (var x in Cat.Items)
                x.Needs = (x.equipment ?? "").Split(',').Where(s => s.Trim() != "").Select(s => Cat.Gear.First(g => g.name == s.Trim())).ToList();
            if (DataFile != null && File.Exists(DataFile))
                using (var r = File.OpenRead(DataFile))
                    St = (State)new XmlSerializer(typeof(State)).Deserialize(r);

            var ops = ContractDescription.GetContract(typeof(ServiceSoap)).Operations.ToDictionary(d => d.Name, d => new Op { D = d });

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("PTService listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                var c = listener.GetContext();
                byte[] reply;
                try
                {
                    var r = XmlReader.Create(c.Request.InputStream, new XmlReaderSettings { IgnoreWhitespace = true });
                    r.ReadToFollowing("Body", Soap);
                    r.Read();
                    r.MoveToContent();
                    string action = (c.Request.Headers["SOAPAction"] ?? "").Trim('"');
                    var op = ops.Values.FirstOrDefault(o => o.D.Messages[0].Action == action) ?? ops.Values.FirstOrDefault(o => o.D.Name == r.LocalName);
                    if (op == null)
                        throw new InvalidOperationException("No operation " + action);
                    // Request and reply bodies as the proxy's formatter reads and writes them, made on first use.
                    op.In = op.In ?? Serializer(op.D.Messages[0].Body);
                    op.Out = op.Out ?? Serializer(op.D.Messages[1].Body);
                    var parts = (object[])op.In.Deserialize(r);
                    var a = new Dictionary<string, object>();
                    for (int i = 0; i < parts.Length; i++)
                        a[op.D.Messages[0].Body.Parts[i].Name] = parts[i];
                    object result = Run(op.D.Name, a);
                    if (DataFile != null)
                        using (var w = File.Create(DataFile))
                            new XmlSerializer(typeof(State)).Serialize(w, St);
                    reply = Envelope(w => op.Out.Serialize(w, new[] { result }));
                    c.Response.StatusCode = 200;
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("PTService: " + e.Message);
                    reply = Envelope(w => {
                        w.WriteStartElement("s", "Fault", Soap);
                        w.WriteElementString("faultcode", "s:Server");
                        w.WriteElementString("faultstring", e.Message);
                        w.WriteEndElement();
                    });
                    c.Response.StatusCode = 500;
                }
                c.Response.ContentType = "text/xml; charset=utf-8";
                c.Response.ContentLength64 = reply.Length;
                try
                {
                    c.Response.OutputStream.Write(reply, 0, reply.Length);
                    c.Response.Close();
                }
                catch (Exception e) // the caller went away
                {
                    Console.Error.WriteLine("PTService: " + e.Message);
                }
            }
        }

        static XmlSerializer Serializer(MessageBodyDescription b)
        {
            var m = new List<XmlReflectionMember>();
            if (b.ReturnValue != null && b.ReturnValue.Type != typeof(void))
                m.Add(Member(b.ReturnValue, true));
            foreach (var p in b.Parts)
                m.Add(Member(p, false));
            return XmlSerializer.FromMappings(new[] { new XmlReflectionImporter().ImportMembersMapping(b.WrapperName, b.WrapperNamespace, m.ToArray(), true) })[0];
        }

        static XmlReflectionMember Member(MessagePartDescription p, bool ret)
        {
            return new XmlReflectionMember { IsReturnValue = ret, MemberName = p.Name, MemberType = p.Type,
                                             XmlAttributes = p.MemberInfo == null ? new XmlAttributes() : new XmlAttributes(p.MemberInfo) };
        }

        static byte[] Envelope(Action<XmlWriter> body)
        {
            var s = new MemoryStream();
            using (var w = XmlWriter.Create(s, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("s", "Envelope", Soap);
                w.WriteStartElement("s", "Body", Soap);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return s.ToArray();
        }

        static object Run(string op, Dictionary<string, object> a)
        {
            switch (op)
            {
                case "GetExperienceChoices":
                    return Cat.Levels.Select(l => new Experience { id = l.id, description = l.name, welcomeMessage = l.welcome }).ToArray();
                case "GetEquipmentChoices":
                    var u = ById((Guid?)a["id"]);
                    return Cat.Gear.Select(g => Equip(g, u)).ToArray();
                case "getJSON":
                    if ((string)a["method"] != "AddUser")
                        throw new InvalidOperationException("No JSON method " + a["method"]);
                    return AddUser(JArray.Parse((string)a["parameters"]));
                case "GetUserInfo":
                    u = ByEmail((string)a["email"]);
                    return u != null && u.Password == (string)a["password"] ? Info(u) : null;
                case "ChangeUserPassword":
                    u = ByEmail((string)a["email"]);
                    if (u == null || u.Password != (string)a["oldPassword"])
                        return false;
                    u.Password = (string)a["newPassword"];
                    return true;
                case "GetWorkoutRoutine3":
                    return Routine(ById((Guid)a["userid"]) ?? ByEmail((string)a["email"]), (long?)a["longDateOfRoutine"] ?? Now(), (bool)a["homeTravel"]);
                case "GetAlternateExercises2":
                    return Alternates(ById((Guid)a["userid"]), (Guid)a["exerciseid"], (bool)a["allowEquipment"], (byte)a["count"], (Guid?[])a["workoutExercises"] ?? new Guid?[0]);
                case "InsertUserHistoryArray":
                    var infos = (ExerciseHistoryInfo[])a["infos"] ?? new ExerciseHistoryInfo[0];
                    return infos.Select(h => { St.History.Add(h); return St.History.Count; }).ToArray();
                case "GetUserHistory2":
                    return Groups(History(ById((Guid)a["id"])).Where(h => h.date >= (long)a["sinceTime"]));
                case "GetExerciseHistory2":
                    return Groups(History(ById((Guid)a["id"])).Where(h => h.exerciseid == (Guid)a["exerciseID"]));
                case "getUserRecommendation":
                    return Recommend(ById((Guid)a["userid"]));
            }
            throw new InvalidOperationException(op + " is not answered by this stand-in");
        }

        static long Now()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        static User ById(Guid? id)
        {
            return St.Users.Find(u => u.Id == id);
        }

        static User ByEmail(string email)
        {
            return St.Users.Find(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        static Level LevelOf(User u)
        {
            return Cat.Levels.Find(l => u != null && l.id == u.Experience) ?? Cat.Levels[0];
        }

        static bool Owns(User u, Item x)
        {
            return x.Needs.All(g => u != null && u.Equipment.Contains(g.id));
        }

        static Item ItemOf(Guid id)
        {
            return Cat.Items.Find(x => x.id == id);
        }

        static IEnumerable<ExerciseHistoryInfo> History(User u)
        {
            return St.History.Where(h => u != null && h.userid == u.Id);
        }

        static Equipment Equip(Gear g, User u)
        {
            return new Equipment { id = g.id, name = g.name, pictureFileName = g.picture, userHasThis = u != null && u.Equipment.Contains(g.id), variableWeight = g.weights };
        }

        static UserInfo Info(User u)
        {
            return new UserInfo { id = u.Id, email = u.Email, gender = u.Gender[0], heightInches = u.Height, weightPounds = u.Weight, birthdate = u.Birthdate,
                                  experience = u.Experience, workoutsPerWeek = LevelOf(u).days,
                                  equipment = Cat.Gear.Where(g => u.Equipment.Contains(g.id)).Select(g => Equip(g, u)).ToArray() };
        }

        // Parameters as CreateUser sends them: email, password, gender, birthdate, experience, weight, height, id
        // ("" for a new user), equipment ids, language.
        static string AddUser(JArray p)
        {
            string email = (string)p[0];
            Guid id;
            Guid.TryParse((string)p[7], out id);
            var other = ByEmail(email);
            if (other != null && other.Id != id)
                return "null";
            var u = id == Guid.Empty ? null : ById(id);
            if (u == null)
                St.Users.Add(u = new User { Id = id == Guid.Empty ? Guid.NewGuid() : id });
            u.Email = email;
            if ((string)p[1] != "" || u.Password == null)
                u.Password = (string)p[1];
            u.Gender = (string)p[2];
            u.Birthdate = (long)p[3];
            u.Experience = (byte)p[4];
            u.Weight = (short)p[5];
            u.Height = (byte)p[6];
            u.Equipment = p[8].Select(e => new Guid((string)e)).Where(g => Cat.Gear.Any(x => x.id == g)).ToList();
            var i = Info(u);
            return new JObject {
                ["id"] = i.id.ToString(), ["email"] = i.email, ["gender"] = u.Gender, ["heightInches"] = i.heightInches, ["weightPounds"] = i.weightPounds,
                ["birthdate"] = i.birthdate, ["experience"] = i.experience, ["workoutsPerWeek"] = i.workoutsPerWeek,
                ["equipment"] = new JArray(i.equipment.Select(e => new JObject {
                    ["id"] = e.id.ToString(), ["name"] = e.name, ["pictureFileName"] = e.pictureFileName, ["userHasThis"] = e.userHasThis, ["variableWeight"] = e.variableWeight }))
            }.ToString(Newtonsoft.Json.Formatting.None);
        }

        static Exercise Ex(Item x, User u)
        {
            var e = new Exercise { id = x.id, name = x.name, description = x.description, tempo = x.tempo, fileNameBase = x.file, repsPer = x.per, usesWeight = x.weight,
                                   requiredEquipment = x.Needs.Select(g => new EquipmentGroup { id = g.id, requiresAll = true, equipmentList = new[] { Equip(g, u) } }).ToArray(),
                                   questions = x.Qa.Select(q => new QA { question = q.q, answer = q.a }).ToArray(),
                                   reps = x.reps, repsSpecified = true, upperReps = x.upper, upperRepsSpecified = true, seconds = x.seconds, secondsSpecified = true };
            var last = History(u).Where(h => h.exerciseid == x.id).OrderBy(h => h.date).LastOrDefault();
            if (last != null)
            {
                e.date = last.date;
                e.historicReps = (byte)Math.Max(0, Math.Min(255, (int)last.reps));
                e.historicWeight = last.weightUsed;
                e.dateSpecified = e.historicRepsSpecified = e.historicWeightSpecified = true;
            }
            return e;
        }

        // A round's length in seconds: each exercise (per side counts twice) and a change-over, then the rest.
        static int Seconds(Item x)
        {
            int t = x.seconds > 0 ? x.seconds * Math.Max(1, (int)x.reps) : x.reps > 0 ? 3 * Math.Max(x.reps, x.upper) : 45;
            return t * (x.per == null ? 1 : 2) + 15;
        }

        // The user's workout number n (days with history before the routine's day) gives day, week and phase; each
        // category gives one exercise that fits the place and, at home, the user's equipment (the n-th of them in
        // turn, gym-only ones first at the gym), and they pair up into circuits.
        static Routine2 Routine(User u, long date, bool home)
        {
            var lv = LevelOf(u);
            int n = History(u).Select(h => h.date / Day).Where(d => d < date / Day).Distinct().Count();
            var picks = Cat.Items.Where(x => !home || x.place == "home" && Owns(u, x)).OrderBy(x => home || x.place == "gym" ? 0 : 1)
                               .GroupBy(x => x.category).Select(g => g.ElementAt(n % g.Count())).ToList();
            var circuits = new List<Circuit>();
            int round = 0;
            for (int i = 0; i < picks.Count; i += 2)
            {
                var c = new Circuit { restSeconds = i + 1 < picks.Count ? 90 : 60, exercises = picks.Skip(i).Take(2).Select(x => Ex(x, u)).ToArray() };
                var cid = Guid.NewGuid();
                foreach (var e in c.exercises)
                    e.circuitId = cid;
                round += c.restSeconds + picks.Skip(i).Take(2).Sum(x => Seconds(x));
                circuits.Add(c);
            }
            var sets = new[] { 20, 40, 60 }.Select(m => new WorkoutSets { minutes = m, numSets = Math.Max(1, Math.Min(5, m * 60 / Math.Max(1, round))) }).ToArray();
            foreach (var c in circuits)
                c.sets = sets[2].numSets;
            int day = n % lv.days + 1, week = n / lv.days % 4 + 1, phase = n / (lv.days * 4) + 1;
            return new Routine2 { circuits = circuits.ToArray(), setsInfo = sets, day = day, week = week, currentLevel = lv.name + " - Phase " + phase,
                                  messageWhenFinished = string.Format("Great job! You finished day {0} of week {1} ({2}).", day, week, home ? "home" : "gym") };
        }

        // Alternates stay where the original is done: at home with the user's equipment when the original is, else
        // anywhere; without allowEquipment only exercises that need none.
        static Exercise[] Alternates(User u, Guid id, bool allowEquipment, byte count, Guid?[] workout)
        {
            var o = ItemOf(id);
            if (o == null)
                return new Exercise[0];
            bool home = o.place == "home" && Owns(u, o);
            return Cat.Items.Where(x => x.category == o.category && x != o && !workout.Contains(x.id)
                                        && (allowEquipment ? !home || x.place == "home" && Owns(u, x) : x.Needs.Count == 0))
                      .Take(count).Select(x => Ex(x, u)).ToArray();
        }

        // By category, then exercise; each exercise's entries newest day first, numbered as sets within their day.
        static CategoryHistory[] Groups(IEnumerable<ExerciseHistoryInfo> hs)
        {
            return hs.GroupBy(h => ItemOf(h.exerciseid)?.category ?? "Other").OrderBy(g => g.Key).Select(g => new CategoryHistory {
                category = g.Key,
                history = g.GroupBy(h => h.exerciseid).Select(e => new ExerciseHistory {
                    exercise = ItemOf(e.Key)?.name ?? "Exercise",
                    info = e.GroupBy(h => h.date / Day).OrderByDescending(d => d.Key).SelectMany(d => d.OrderBy(h => h.date).Select((h, i) =>
                        new ExerciseInfo { date = h.date, sets = (short)(i + 1), reps = h.reps, weightUsed = h.weightUsed })).ToArray()
                }).ToArray()
            }).ToArray();
        }

        static string Recommend(User u)
        {
            var hs = History(u).ToList();
            if (hs.Count == 0)
                return "No workouts are recorded yet. Finish a workout and your recommendations will follow from it.";
            var lv = LevelOf(u);
            long today = Now() / Day;
            var recent = hs.Where(h => h.date / Day > today - 28).ToList();
            int days = recent.Select(h => h.date / Day).Distinct().Count(), goal = lv.days * 4;
            var s = new StringBuilder();
            s.AppendFormat("In the last 4 weeks you worked out on {0} of the {1} days your {2} program plans. ", days, goal, lv.name);
            s.Append(days * 4 < goal * 3 ? "Try to keep to " + lv.days + " workouts a week." : "Great consistency, keep it up!");
            var cats = Cat.Items.Select(x => x.category).Distinct().ToDictionary(c => c, c => recent.Count(h => ItemOf(h.exerciseid)?.category == c));
            if (cats.Values.Min() < cats.Values.Max())
                s.AppendFormat("\n\nYour least trained area lately is {0}; give it extra effort.", cats.OrderBy(c => c.Value).First().Key);
            var up = hs.GroupBy(h => h.exerciseid).Select(g => new { x = ItemOf(g.Key), h = g.OrderBy(h => h.date).Last() })
                       .Where(p => p.x != null && p.x.weight && p.x.upper > 0 && p.h.reps >= p.x.upper).Select(p => p.x.name).ToList();
            if (up.Count > 0)
                s.AppendFormat("\n\nYou reached the top of the rep range in {0}: use more weight next time.", string.Join(", ", up));
            var next = Cat.Levels.FirstOrDefault(l => l.id > lv.id);
            if (next != null && hs.Select(h => h.date / Day).Distinct().Count() >= goal * 2)
                s.AppendFormat("\n\nYou have done 8 weeks of workouts at this level: consider moving up to {0} in your profile.", next.name);
            return s.ToString();
        }
    }
}
