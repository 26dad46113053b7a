/*
 * Builds the supplement's tag list from one permit definition property and its delivery fields,
 * then hands the list to the work queue DAO's replaceTags.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitTagServiceImpl : McsPermitTagService
    {
        public void IdentifyAndInsertTags(ODSupplementDto supplement)
        {
            List<string> tags = new List<string>();
            // This asks for definition entry 101 of the supplement's permit type version under the
            // base jurisdiction. If no entry is found, no category tag is added.
            CdPermitDefinitionDto category = odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                supplement.PermitCode, 101, supplement.PermitDefSeqNbr);
            if (category != null)
            {
                tags.Add(category.PropertyValue.ToUpper());
            }
            // The delivery values are added as given, without upper-casing. For example, method
            // "X" gives "DELIVERY X".
            if (!string.IsNullOrEmpty(supplement.DeliveryMethod))
            {
                tags.Add("DELIVERY " + supplement.DeliveryMethod);
            }
            if (!string.IsNullOrEmpty(supplement.DeliveryType))
            {
                tags.Add("ELECTRONIC " + supplement.DeliveryType);
            }
            // replaceTags is called even when the list is empty.
            odowDaoFactory.getODWorkQueueDao().replaceTags(supplement, tags);
        }
    }
}
