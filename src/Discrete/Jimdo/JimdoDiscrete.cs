using System;
using MireTix.Discrete.Base;
using MireTix.Importer.Base;
using MireTix.Discrete.Jimdo.HtmlParser;
using MireTix.Discrete.Jimdo.Importer;
using MireTix.Discrete.Jimdo.MenuParser;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Parser.Menu;
using MireTix.Results;
using ObriZo.ContentDetectionShared;
using MireTix.Discrete.General;

namespace MireTix.Discrete.Jimdo
{
	sealed class JimdoDiscrete : GeneralDiscrete
	{
		public JimdoDiscrete(HtmlImportConfiguration importConfiguration)
			: base(importConfiguration)
		{
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.IsSuitableForHtml"/> method.
		/// </summary>
		/// <param name="htmlContent"></param>
		/// <returns></returns>
		public override bool IsSuitableForHtml(string htmlContent)
		{
			return CmsTypeDetector.Detect(htmlContent) == CmsType.Jimdo;
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.CmsType"/> property.
		/// </summary>
		public override CmsType CmsType
		{
			get
			{
				return CmsType.Jimdo;
			}
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.CreateImporter"/> method.
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public override PageImporterBase CreateImporter(ImportedPage page)
		{
			return new JimdoPageImporter(page);
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.CreateMenuParser"/> method.
		/// </summary>
		/// <returns></returns>
		public override MenuParserBase CreateMenuParser()
		{
			return new JimdoMenuParser(ImportConfiguration, this);
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.CreateHtmlParser"/> method.
		/// </summary>
		/// <returns></returns>
		public override HtmlParserBase CreateHtmlParser()
		{
			return new JimdoHtmlParser();
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.WantFollowUri"/> method.
		/// </summary>
		/// <param name="absoluteUri"></param>
		/// <param name="linkType"></param>
		/// <returns></returns>
		public override bool WantFollowUri(Uri absoluteUri, UriType linkType)
		{
			return true;
		}
	}
}
