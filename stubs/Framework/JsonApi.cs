// Stand-in for the maker's JSON:API library (Autodesk.JsonApi), which can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Extensions;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Model
{
    /// <summary>A JSON:API document.</summary>
    public class ApiDocument
    {
        public IEnumerable<ApiResource> Resources { get; set; } = new List<ApiResource>();
        public IEnumerable<ApiResource> Included { get; set; } = new List<ApiResource>();
        public IDictionary<string, Link> Links { get; set; }

        /// <summary>Whether data is an array rather than one resource.</summary>
        public bool IsCollection { get; set; }

        /// <summary>The errors of an error document, else null.</summary>
        public JArray Errors { get; set; }
    }

    public class ApiResourceIdentifier
    {
        public string Type { get; set; }
        public string Id { get; set; }
    }

    public class ApiResource
    {
        public ApiResource(string type)
        {
            Type = type;
        }

        public string Id { get; set; }
        public string Type { get; set; }
        public JObject Attributes { get; set; } = new JObject();
        public IDictionary<string, ApiRelationship> Relationships { get; set; } = new Dictionary<string, ApiRelationship>();
    }

    public class ApiRelationship
    {
        public Maybe<List<ApiResourceIdentifier>> Data { get; set; }

        /// <summary>Whether data is an array rather than one identifier.</summary>
        public bool IsCollection { get; set; }
    }

    public class Link
    {
        public Uri Href { get; set; }
    }
}

namespace Autodesk.JsonApi.Serialization
{
    /// <summary>Reads and writes an ApiDocument in JSON:API form.</summary>
    public class DocumentJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(ApiDocument);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            var json = JObject.Load(reader);
            return new ApiDocument
            {
                Resources = Items(json["data"]).Select(ReadResource).ToList(),
                IsCollection = json["data"] is JArray,
                Included = Items(json["included"]).Select(ReadResource).ToList(),
                Links = (json["links"] as JObject)?.Properties().ToDictionary(p => p.Name, p => ReadLink(p.Value)),
                Errors = json["errors"] as JArray
            };
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var document = (ApiDocument)value;
            var json = new JObject();
            if (document.Errors != null)
            {
                json["errors"] = document.Errors;
            }
            else
            {
                var resources = document.Resources.Select(WriteResource).ToList();
                json["data"] = document.IsCollection ? new JArray(resources) : (JToken)resources.SingleOrDefault() ?? JValue.CreateNull();
            }
            if (document.Included?.Any() == true)
            {
                json["included"] = new JArray(document.Included.Select(WriteResource));
            }
            if (document.Links != null)
            {
                json["links"] = new JObject(document.Links.Select(l => new JProperty(l.Key, l.Value.Href?.AbsoluteUri)));
            }
            json.WriteTo(writer);
        }

        private static IEnumerable<JToken> Items(JToken token)
        {
            return token is JArray array ? array : token is JObject ? new[] { token } : Enumerable.Empty<JToken>();
        }

        private static Link ReadLink(JToken token)
        {
            var href = (string)(token is JObject ? token["href"] : token);
            return new Link { Href = href == null ? null : new Uri(href) };
        }

        private static ApiResource ReadResource(JToken token)
        {
            var relationships = token["relationships"] as JObject;
            return new ApiResource((string)token["type"])
            {
                Id = (string)token["id"],
                Attributes = token["attributes"] as JObject ?? new JObject(),
                Relationships = relationships == null
                    ? new Dictionary<string, ApiRelationship>()
                    : relationships.Properties().ToDictionary(p => p.Name, p => new ApiRelationship
                    {
                        IsCollection = p.Value["data"] is JArray,
                        Data = Items(p.Value["data"]).Select(i => new ApiResourceIdentifier { Type = (string)i["type"], Id = (string)i["id"] }).ToList()
                    })
            };
        }

        private static JObject WriteResource(ApiResource resource)
        {
            var json = new JObject { ["type"] = resource.Type };
            if (resource.Id != null)
            {
                json["id"] = resource.Id;
            }
            json["attributes"] = resource.Attributes;
            if (resource.Relationships?.Any() == true)
            {
                json["relationships"] = new JObject(resource.Relationships.Select(r => new JProperty(r.Key, new JObject { ["data"] = WriteLinkage(r.Value) })));
            }
            return json;
        }

        private static JToken WriteLinkage(ApiRelationship relationship)
        {
            var identifiers = relationship.Data.HasValue
                ? relationship.Data.Value.Select(i => new JObject { ["type"] = i.Type, ["id"] = i.Id }).ToList()
                : new List<JObject>();
            return relationship.IsCollection ? new JArray(identifiers) : (JToken)identifiers.SingleOrDefault() ?? JValue.CreateNull();
        }
    }
}
