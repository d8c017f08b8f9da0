<Form>
  <XWSelectorEdit Name="Branch" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
