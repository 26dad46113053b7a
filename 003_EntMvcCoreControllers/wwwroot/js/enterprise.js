// The page functions that the Enterprise views call (jQuery is loaded first by the layout).
// A field is given as a selector or as a jQuery object.
function setRequiredFieldValidation(field) { $(field).prop('required', true); }
function removeRequiredFieldValidation(field) { $(field).prop('required', false); }
function enableControlByElement(field) { $(field).prop('disabled', false); }
function disableControlByElement(field) { $(field).prop('disabled', true); }
function giveAlertMessageForQuit() { return confirm('Quit this screen? What was not proceeded is lost.'); }

// The fields that the page model names in DisableProp and RequiredProp (_ComHiddenFieldProps).
$(function () {
    $.each(($('#DisableProp').val() || '').split(','), function (i, name) {
        if (name) disableControlByElement($('[name="' + name + '"]'));
    });
    $.each(($('#RequiredProp').val() || '').split(','), function (i, name) {
        if (name) setRequiredFieldValidation($('[name="' + name + '"]'));
    });
});
