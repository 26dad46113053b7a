// The page functions that the Enterprise views call (jQuery is loaded first by the layout).
// A field is given as a selector or as a jQuery object.
function setRequiredFieldValidation(field) { $(field).prop('required', true); }
function removeRequiredFieldValidation(field) { $(field).prop('required', false); }
function enableControlByElement(field) { $(field).prop('disabled', false); }
function disableControlByElement(field) { $(field).prop('disabled', true); }
function giveAlertMessageForQuit() { return confirm('Quit this screen? What was not proceeded is lost.'); }

// The fields that the page model names in DisableProp and RequiredProp (_ComHiddenFieldProps).
// A hidden copy of a disabled field stays enabled, so its value is still posted.
$(function () {
    $.each(($('#DisableProp').val() || '').split(','), function (i, name) {
        if (name) disableControlByElement($('[name="' + name + '"]').not('[type="hidden"]'));
    });
    $.each(($('#RequiredProp').val() || '').split(','), function (i, name) {
        if (name) setRequiredFieldValidation($('[name="' + name + '"]'));
    });
});

// A grid filled from a DataTables-style JSON action ({ sEcho, iTotalRecords, aaData: [[cell, …], …] }).
// A click on a row puts its cells, joined with '#', into grid_argument and posts the form with
// the button GridSelect. Pages of pageSize rows: the previous and next links ask for iDisplayStart.
// A message in the JSON (no rows can be shown) is shown above the grid.
function loadGrid(table, url, data, pageSize, start) {
    start = start || 0;
    $.post(url, $.extend({ sEcho: 1, iDisplayStart: start, iDisplayLength: pageSize }, data), function (result) {
        var body = $(table).find('tbody').empty();
        if (result.message) $('<p class="message">').text(result.message).insertBefore(table);
        $.each(result.aaData || [], function (i, cells) {
            var row = $('<tr>').appendTo(body).data('cells', cells);
            $.each(cells, function (j, cell) { $('<td>').text(cell).appendTo(row); });
        });
        var pager = $(table).next('.pager').empty();
        if (start > 0) $('<a href="#">previous</a>').appendTo(pager).click(function () { loadGrid(table, url, data, pageSize, start - pageSize); return false; });
        if (start + pageSize < result.iTotalRecords) $('<a href="#">next</a>').appendTo(pager).click(function () { loadGrid(table, url, data, pageSize, start + pageSize); return false; });
    });
}
$(document).on('click', 'table.selectable tbody tr', function () {
    var form = $(this).closest('form');
    form.find('[name="grid_argument"]').val($(this).data('cells').join('#'));
    $('<input type="hidden" name="form_button_Name" value="GridSelect">').appendTo(form);
    form.submit();
});
// Opens the exported vehicle list.
function generateRegisteredVehicles(url) { if (url) window.open(url); }
