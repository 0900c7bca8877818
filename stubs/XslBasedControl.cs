// Stand-in for the CMS host: a control that renders XmlXDoc through the stylesheet at Xslt, with the
// parameters added after LoadXslt.
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.Xml.Xsl;

namespace SyvoLor.Cms.Display
{
	[ControlBuilder(typeof(XslBasedControlBuilder))]
	public abstract class XslBasedControl : Control, IAttributeAccessor
	{
		private XslCompiledTransform _transform;
		private XsltArgumentList _parameters;

		/// <summary>Virtual path of the stylesheet.</summary>
		public string Xslt { get; set; }

		protected XmlDocument XmlXDoc { get; } = new XmlDocument();

		protected virtual void LoadXml(short appID, int rootDocID, int docID, string userCN, string password)
		{
		}

		protected virtual void LoadXslt()
		{
			_transform = new XslCompiledTransform();
			_transform.Load(HttpContext.Current.Server.MapPath(Xslt));
			_parameters = new XsltArgumentList();
		}

		protected void AddXslParameter(string name, string value)
		{
			_parameters.AddParam(name, "", value);
		}

		protected override void Render(HtmlTextWriter output)
		{
			// A block declared in markup was never initialized: load it now.
			if(_transform == null)
			{
				LoadXml(0, 0, 0, null, null);
				LoadXslt();
			}
			CmsRenderContents(output);
		}

		protected virtual void CmsRenderContents(HtmlTextWriter output)
		{
			_transform.Transform(XmlXDoc, _parameters, output);
		}

		string IAttributeAccessor.GetAttribute(string key)
		{
			return null;
		}

		// Sets a property that XslBasedControlBuilder held back from Mono's page compiler.
		void IAttributeAccessor.SetAttribute(string key, string value)
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties(this)[key.Substring(1)];
			property.SetValue(this, property.Converter.ConvertFromInvariantString(value));
		}
	}

	/// <summary>
	/// Mono's page compiler leaves out the cast that a combination of an enum's flags needs when the
	/// enum is nested (Display="ShowTwitter, ShowDigg" does not compile), so such attributes are
	/// renamed here and set at run time through IAttributeAccessor instead.
	/// </summary>
	public class XslBasedControlBuilder : ControlBuilder
	{
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type,
			string tagName, string id, IDictionary attribs)
		{
			foreach(PropertyDescriptor property in TypeDescriptor.GetProperties(type))
				if(property.PropertyType.IsNested && property.PropertyType.IsEnum && attribs.Contains(property.Name))
				{
					attribs["_" + property.Name] = attribs[property.Name];
					attribs.Remove(property.Name);
				}
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}
