<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <Button Name="__button1" Text="Saves the new password for the form's typeid and closes the dialog only after the" />
</Form>
