// Client functions the admin pages call.

// Shows the message in the alert dialog; goes to redirectUrl, if given, once it is closed.
function ShowAlert(message, title, redirectUrl) {
    $('#divAlertTitle').text(title);
    $('#divAlertMessage').text(message);
    $('#divAlert').off('hidden.bs.modal');
    if (redirectUrl) {
        $('#divAlert').on('hidden.bs.modal', function () { window.location = redirectUrl; });
    }
    $('#divAlert').modal('show');
}

// Shows the message above the field and puts the cursor in it.
function validationMsgTop(selector, message) {
    $('.validation-message').remove();
    $(selector).before($('<div class="validation-message text-danger"></div>').text(message)).focus();
}
