<Form>
  <Button Name="__button1" Text="Saves the form's entered values into PageParams[&quot;data&quot;] before DoOk" />
</Form>
