/*
 * Keeps a set of add-ons for protobuf transfer and provides lookup and editing of their named
 * parameters by add-on id. Every assignment to Addons rebuilds a private dictionary keyed by Id,
 * and every query and edit goes through that dictionary. Because the dictionary holds the same
 * Addon objects as the array, parameter edits show up in Addons too. Each AddOns enum overload
 * casts to int and calls the int version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
	[ProtoContract]
	public class OuAddons
	{
	    private Addon[] addons;
		
		[ProtoMember(1)] 
		public Addon[] Addons
		{
			get
			{
				return addons;
			}
			set
			{
				// ToDictionary throws on a repeated Id, so add-on ids in any assigned array must
				// be unique; the dictionary is built before the field is set, so a failed build
				// leaves the old array in place.
				AddonsDictionary = value.ToDictionary(a => a.Id);
				addons = value;
			}
		}

		
		[XmlIgnore]
		private Dictionary<int, Addon> AddonsDictionary;

		public OuAddons()
		{
			// Starts with an empty array so the dictionary exists before any lookup.
			Addons = new Addon[] { };
		}

		public OuAddons(List<Addon> list)
		{
			Addons = list.ToArray();
		}

		public bool HasAddon(AddOns addonId)
		{
			return HasAddon((int) addonId);
		}

		public bool HasAddon(int addonId)
		{
			return AddonsDictionary.Keys.Contains(addonId);
		}

		public void AddParam(AddOns addonId, string paramName, string paramValue)
		{
			AddParam((int) addonId, paramName, paramValue);
		}

		public void AddParam(int addonId, string paramName, string paramValue)
		{
			// An existing parameter with that name has its value replaced; otherwise a new Param
			// is appended by copying the array into a list and back. The add-on itself must
			// already be present.
			if (HasAddonParam(addonId, paramName))
				EditParamValue(addonId, paramName, paramValue);
			else
			{
				var paramsList = AddonsDictionary[addonId].Params == null ? new List<Param>() : AddonsDictionary[addonId].Params.ToList();
				paramsList.Add(new Param(paramName, paramValue));
				AddonsDictionary[addonId].Params = paramsList.ToArray();
			}

		}

		public void RemoveParam(AddOns addonId, string paramName)
		{
			RemoveParam((int) addonId, paramName);
		}

		public void RemoveParam(int addonId, string paramName)
		{
			if (AddonsDictionary[addonId].Params == null)
				return;
			var temp = AddonsDictionary[addonId].Params.ToList();
			// Drops every parameter with that name, not just the first.
			AddonsDictionary[addonId].Params = temp.Where(p => !p.Name.Equals(paramName)).ToArray();
		}

		public bool HasAddonParam(AddOns addonId, string paramName)
		{
			return HasAddonParam((int) addonId, paramName);
		}

		public bool HasAddonParam(int addonId, string paramName)
		{
			if (AddonsDictionary == null || !AddonsDictionary.ContainsKey(addonId) || AddonsDictionary[addonId].Params == null)
				return false;
			return AddonsDictionary[addonId].Params.Any(p => p.Name.Equals(paramName));
		}

		public bool EditParamValue(AddOns addonId, string paramName, string paramValue)
		{
			return EditParamValue((int) addonId, paramName, paramValue);
		}

		public bool EditParamValue(int addonId, string paramName, string paramValue)
		{
			if (AddonsDictionary == null || !AddonsDictionary.ContainsKey(addonId) || AddonsDictionary[addonId].Params == null)
				return false;

			// Single requires exactly one parameter with this name; AddParam only calls here after
			// HasAddonParam has found one.
			AddonsDictionary[addonId].Params.Single(p => p.Name == paramName)
				.Value = paramValue;
			return true;
		}

		public string GetAddonParam(AddOns addonId, string paramName)
		{
			// Returns an empty string when the add-on or parameter is missing.
			return HasAddonParam(addonId, paramName) ? GetAddonParam((int) addonId, paramName) : string.Empty;
		}

		private string GetAddonParam(int addonId, string paramName)
		{
			return AddonsDictionary[addonId].Params.Single(p => p.Name == paramName).Value;
		}

		public bool Equals(OuAddons other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;

			if (addons == null && other.addons == null)
				return true;
			if (addons == null || other.addons == null)
				return false;

			return addons.SequenceEqual(other.addons);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != typeof(OuAddons)) return false;
			return Equals((OuAddons)obj);
		}

		public override int GetHashCode()
		{
			// The add-ons are hashed in order, as Equals compares them.
			return addons == null ? 0 : addons.Aggregate(0, (result, addon) => unchecked((result * 397) ^ (addon != null ? addon.GetHashCode() : 0)));
		}
	}
}
