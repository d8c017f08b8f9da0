<Form>
  <Image Name="Photo" />
</Form>
