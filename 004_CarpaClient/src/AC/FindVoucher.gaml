<Form>
  <DropDownEdit Name="Period" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
