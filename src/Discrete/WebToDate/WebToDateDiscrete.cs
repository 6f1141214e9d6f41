using System;
using System.Linq;
using MireTix.Discrete.Base;
using MireTix.Importer.Base;
using MireTix.Discrete.WebToDate.HtmlParser;
using MireTix.Discrete.WebToDate.Importer;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Parser.Menu;
using MireTix.Results;
using ObriZo.ContentDetectionShared;
using MireTix.Discrete.WebToDate.MenuParser;

namespace MireTix.Discrete.WebToDate
{
	class WebToDateDiscrete : DiscreteBase
	{
		public WebToDateDiscrete(HtmlImportConfiguration importConfiguration)
			: base(importConfiguration)
		{
		}


		/// <summary>
		/// Overrides the <see cref="DiscreteBase.IsSuitableForHtml"/> method.
		/// </summary>
		/// <param name="htmlContent"></param>
		/// <returns></returns>
		public override bool IsSuitableForHtml(string htmlContent)
		{
			return CmsTypeDetector.Detect(htmlContent) == CmsType.WebToDate;
		}


		/// <summary>
		/// Overrides the <see cref="DiscreteBase.CmsType"/> property.
		/// </summary>
		public override CmsType CmsType
		{
			get
			{
				return CmsType.WebToDate;
			}
		}


		/// <summary>
		/// Overrides the <see cref="DiscreteBase.CreateImporter"/> method.
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public override PageImporterBase CreateImporter(ImportedPage page)
		{
			return new WebToDatePageImporter(page);
		}


		/// <summary>
		/// Overrides the <see cref="DiscreteBase.CreateMenuParser"/> method.
		/// </summary>
		/// <returns></returns>
		public override MenuParserBase CreateMenuParser()
		{
			return new WebToDateMenuParser(ImportConfiguration, this);
		}


		/// <summary>
		/// Overrides the <see cref="DiscreteBase.CreateHtmlParser"/> method.
		/// </summary>
		/// <returns></returns>
		public override HtmlParserBase CreateHtmlParser()
		{
			return new WebToDateHtmlParser();
		}


		/// <summary>
		/// Overrides the <see cref="DiscreteBase.WantFollowUri"/> method.
		/// </summary>
		/// <param name="absoluteUri"></param>
		/// <param name="linkType"></param>
		/// <returns></returns>
		public override bool WantFollowUri(Uri absoluteUri, UriType linkType)
		{
            if (absoluteUri == null)
                return true;

            var u = absoluteUri.OriginalString.ToLowerInvariant();
            if (u.Contains("/plaintext/") || u.Contains("/printable/"))
                return false;

			return true;
		}
	}
}
