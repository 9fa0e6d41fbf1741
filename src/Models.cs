using MongoDB.Bson.Serialization.Attributes;

namespace SpaceLaunch
{
    /// <summary>
    /// The visitor kept in the Users collection.
    /// </summary>
    public class UserModel
    {
        public UserLocationModel Location { get; set; }
    }

    /// <summary>
    /// The location as typed on the home page.
    /// </summary>
    public class UserLocationModel
    {
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }

    /// <summary>
    /// One launch of the LaunchSchedules collection; the server's _id is not read.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class LaunchModel
    {
        public string Name { get; set; }
        public string WindowStart { get; set; }
        public RocketModel Rocket { get; set; }
        public LaunchLocationModel Location { get; set; }
        public MissionModel[] Missions { get; set; }
    }

    public class RocketModel
    {
        public string ImageURL { get; set; }
    }

    public class LaunchLocationModel
    {
        public PadModel[] Pads { get; set; }
    }

    public class PadModel
    {
        public string Name { get; set; }
    }

    public class MissionModel
    {
        public string Description { get; set; }
    }
}
