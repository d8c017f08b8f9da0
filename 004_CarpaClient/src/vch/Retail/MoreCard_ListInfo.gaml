<Form>
  <XWGrid Name="Grid" />
  <Button Name="btnOk" Text="OnOk" />
</Form>
