<Form>
  <TextEdit Name="usercode" />
  <Button Name="__button1" Text="DoOK" />
</Form>
