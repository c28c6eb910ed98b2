/*
 * Keeps the organization and client lists, each filled by parsing a JSON array with
 * Newtonsoft.Json and read back as a list or array. Both lists start null, so the matching
 * Set…JSON call must run before any Add or Get call is useful.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ALVIVEL
{
    public class ResponseOrganization
    {
        /// <summary>
        /// No access modifier makes these private, so Newtonsoft.Json skips them when this class
        /// itself is deserialized.
        /// </summary>
        List<Organization> Organizations { get; set; }
        List<Client> Clients { get; set; }

        /// <summary>
        /// Throws NullReferenceException until SetOrganizationsJSON has assigned a list.
        /// </summary>
        public void AddOrganization(Organization organization)
        {
            Organizations.Add(organization);
        }

        public List<Organization> GetOrganizations()
        {
            return Organizations;
        }

        public Organization[] GetOrganizationsArray()
        {
            // Returns a new array, so changes to it do not reach the stored list.
            return Organizations.ToArray();
        }
        public void SetOrganizationsJSON(string json)
        {
            // Replaces the whole list, dropping earlier additions; the JSON literal null leaves it
            // null.
            Organizations = JsonConvert.DeserializeObject<List<Organization>>(json);
        }

        public void AddClient(Client client)
        {
            Clients.Add(client);
        }

        public List<Client> GetClients()
        {
            return Clients;
        }

        public Client[] GetClientsArray()
        {
            return Clients.ToArray();
        }
        public void SetClientsJSON(string json)
        {
            Clients = JsonConvert.DeserializeObject<List<Client>>(json);
        }
    }

    public class Organization
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class Client
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Links the client to an Organization by its Id.
        /// </summary>
        public Guid OrganizationId { get; set; }
        public string OrganizationName { get; set; }
        public string ExternalCode { get; set; }
        public string ApiKey { get; set; }
    }
}
