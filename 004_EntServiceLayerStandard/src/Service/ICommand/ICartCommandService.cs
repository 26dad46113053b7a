/*
 * Declares one command that saves an edited cart given as MvCartDto.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface ICartCommandService
    {
        void updateMvCartDto(MvCartDto dto);
    }
}
