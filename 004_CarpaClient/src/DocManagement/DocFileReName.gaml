<Form>
  <TextEdit Name="oldfilename" />
  <TextEdit Name="newfilename" />
  <Button Name="__button1" Text="Sends the form data plus every page parameter to the rename service" />
</Form>
